using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// The data editor's classes for this game's vehicle schema. A car's entry holds its base stats; an
	/// upgrade's entry holds the change that one level of that part makes.
	/// </summary>
	public class GDEvehicleData
	{
		public string Name;
		public float BackDampingRatio;
		public float BackwardBackWheelSpeed;
		public float BackwardBackWheelTorque;
		public float BackwardFrontWheelSpeed;
		public float BackwardFrontWheelTorque;
		public float BackWheelBounciness;
		public float BackWheelFriction;
		public float BackWheelMass;
		public float BackWheelSuspension;
		public float BodyMass;
		public float BreakBackWheelTorque;
		public float BreakFrontWheelTorque;
		public Vector2 CenterOfMasOffset;
		public float ForwardBackWheelSpeed;
		public float ForwardBackWheelTorque;
		public float ForwardFrontWheelSpeed;
		public float ForwardFrontWheelTorque;
		public float FrontDampingRatio;
		public float FrontWheelBounciness;
		public float FrontWheelFriction;
		public float FrontWheelMass;
		public float FrontWheelSuspension;
		public float LandFriction;
		public float OilTank;
		public float AngularDrag;
		public float RotateTorque;
		public float DownForce;
		public float ForwardPower;
		public float backPower;
		public float widdershins;
	}

	public class GDEvehiclesData
	{
		public List<GDEvehicleData> list = new List<GDEvehicleData>();
	}

	public static class GDEItemKeys
	{
		public const string vehicles_vehicleslist = "vehicles_vehicleslist";
	}
}
