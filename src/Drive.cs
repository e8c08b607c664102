/*
 * Drives a 2D physics car. Start merges a base vehicle record with four upgrade records, each
 * scaled by its level, and LoadData copies the result into the wheel joints, bodies and physics
 * materials. Update applies constant downforce and drive forces, tracks the best distance, drains
 * fuel, and ends the run on an empty tank or a fall. FixedUpdate reads Global.CarStatus through
 * ProcessControl to choose Forward, Backward or Brake motor settings, and it counts air time while
 * ground triggers keep CarFly cleared. Start must run first, because Update and the motor methods
 * read the merged vehicleData.
 */
using UnityEngine;


using GameDataEditor;

public class Drive : MonoBehaviour
{

	/// <summary>
	/// Front wheel joint. LoadData sets its suspension and its connected body's mass and material,
	/// and the motor methods rewrite its motor on each physics step.
	/// </summary>
	public WheelJoint2D frontWheel;

	public WheelJoint2D backWheel;

	/// <summary>
	/// Body that ProcessControl uses for steering torque and for the velocity.x tests that choose
	/// between driving and braking.
	/// </summary>
	public Rigidbody2D rigid;

	//inttial x*system based on distance

	float startX;

	//vehicle name

	public string BaseName;
	
	/// <summary>
	/// Names are matched against the GDE vehicle list in Start. Each UpgradeNLevel multiplies that
	/// record's values before they are added to the base.
	/// </summary>
	public string Upgrade1Name;
	
	public int Upgrade1Level;
	
	public string Upgrade2Name;
	
	public int Upgrade2Level;

	public string Upgrade3Name;
	
	public int Upgrade3Level;

	public string Upgrade4Name;
	
	public int Upgrade4Level;

	public PhysicsMaterial2D LandMaterial;

	public AudioSource AccelerationSound;

	public AudioSource SkidSound;


	float Angle;

	float AngleOld;

	float AngleAll;

	//Vehicle basic data and upgrade vehicle data

	GDEvehicleData vehicleData;

	/// <summary>
	/// Upgrade records found by name in Start; they are read only while summing into vehicleData.
	/// </summary>
	GDEvehicleData up1;

	GDEvehicleData up2;

	GDEvehicleData up3;

	GDEvehicleData up4;

	/// <summary>
	/// True from leaving a ground trigger until touching one again; FixedUpdate counts FlyTime only
	/// while it is true.
	/// </summary>
	bool CarFly;

	/// <summary>
	/// Physics steps spent airborne in the current jump; any ground enter, stay or exit resets it
	/// to 0.
	/// </summary>
	int FlyTime;

	//Add 1 score when flying 

	public static int AirTimeCount;

	float oldSpeed;

	//die or live

	int GameOverState;

	int AngleNowAndOld;

	int signal;

	/// <summary>
	/// Static count of FixedUpdate steps taken while CarDeath is set. OnTriggerExit2D resets it to
	/// 0 when the car has a diepoint child.
	/// </summary>
	public static int DeathTime;

	/// <summary>
	/// Air-time tier reached in the current jump, 1 to 4, or 0 on the ground. It is public static,
	/// so other components can read it.
	/// </summary>
	public static int AddFlyCoin=0;


	/// <summary>
	/// Incremented on each ground trigger entry and reset to 0 on exit.
	/// </summary>
	int CarFlyTime;

	//Flag is dead

	public static bool CarDeath;

	int FlyTime1;


	//Load the associated GDE file

	void Start () {

		// Outside the UI scene the main camera gets a CameraSpeed pointing at this car; the
		// component is added when the camera lacks one.
		if(Application.loadedLevelName!="UI")
		{
		CameraSpeed camera=Camera.main.gameObject.GetComponent<CameraSpeed>();

		if(camera == null)
		{
			
			camera=Camera.main.gameObject.AddComponent<CameraSpeed>();
	
		}
		camera.drive=this;
		}


		// When the selected car is in the save, its four stored levels replace the Inspector
		// levels; otherwise the Inspector values stand.
		Car currentCar=Global.GetCurrentCar();
		
		if(currentCar!=null)
		{
			Upgrade1Level=currentCar.Level_0;
			
			Upgrade2Level=currentCar.Level_1;
			
			Upgrade3Level=currentCar.Level_2;
			
			Upgrade4Level=currentCar.Level_3;
		}



		// Distance in Update is measured from this starting x.
		startX=transform.position.x;



		//settle upgrade-data

		GDEDataManager.Init("gde_data");

		var dict = GDEDataManager.DataDictionary;

		GDEvehiclesData vehiclesData;

		// The vehicle list is stored under one fixed key, and each entry whose Name matches a slot
		// fills that slot.
		dict.TryGetCustom(GDEItemKeys.vehicles_vehicleslist, out vehiclesData);

		// A later entry with the same name overwrites an earlier one, and one entry can fill
		// several slots when names repeat. All five slots must be filled before the sums below
		// run.
		foreach(GDEvehicleData vehicle in vehiclesData.list)
		{
			if(vehicle.Name==BaseName)
			{
				vehicleData=vehicle;
			}

			if(vehicle.Name==Upgrade1Name)
			{
				up1=vehicle;
			}
			
			if(vehicle.Name==Upgrade2Name)
			{
				up2=vehicle;
			}
			
			if(vehicle.Name==Upgrade3Name)
			{
				up3=vehicle;
			}
			

			if(vehicle.Name==Upgrade4Name)
			{
				up4=vehicle;
			}

		}

		// Every tuning value becomes base + Σ(upgrade value × level). Example: BodyMass 10, with
		// up1.BodyMass 2 at level 3 and the other three adding 0, gives 10 + 6 = 16. A level of 0
		// removes that upgrade's effect.
		vehicleData.BackDampingRatio += up1.BackDampingRatio * Upgrade1Level +
			up2.BackDampingRatio * Upgrade2Level + up3.BackDampingRatio * Upgrade3Level +
				up4.BackDampingRatio * Upgrade4Level;

		vehicleData.BackwardBackWheelSpeed += up1.BackwardBackWheelSpeed * Upgrade1Level +
			up2.BackwardBackWheelSpeed * Upgrade2Level + up3.BackwardBackWheelSpeed * Upgrade3Level +
				up4.BackwardBackWheelSpeed * Upgrade4Level;

		vehicleData.BackwardBackWheelTorque += up1.BackwardBackWheelTorque * Upgrade1Level +
			up2.BackwardBackWheelTorque * Upgrade2Level + up3.BackwardBackWheelTorque * Upgrade3Level +
				up4.BackwardBackWheelTorque * Upgrade4Level;

		vehicleData.BackwardFrontWheelSpeed += up1.BackwardFrontWheelSpeed * Upgrade1Level +
			up2.BackwardFrontWheelSpeed * Upgrade2Level + up3.BackwardFrontWheelSpeed * Upgrade3Level +
				up4.BackwardFrontWheelSpeed * Upgrade4Level;

		vehicleData.BackwardFrontWheelTorque += up1.BackwardFrontWheelTorque * Upgrade1Level +
			up2.BackwardFrontWheelTorque * Upgrade2Level + up3.BackwardFrontWheelTorque * Upgrade3Level +
				up4.BackwardFrontWheelTorque * Upgrade4Level;

		vehicleData.BackWheelBounciness += up1.BackWheelBounciness * Upgrade1Level +
			up2.BackWheelBounciness * Upgrade2Level + up3.BackWheelBounciness * Upgrade3Level +
				up4.BackWheelBounciness * Upgrade4Level;

		vehicleData.BackWheelFriction += up1.BackWheelFriction * Upgrade1Level +
			up2.BackWheelFriction * Upgrade2Level + up3.BackWheelFriction * Upgrade3Level +
				up4.BackWheelFriction * Upgrade4Level;

		vehicleData.BackWheelMass += up1.BackWheelMass * Upgrade1Level +
			up2.BackWheelMass * Upgrade2Level + up3.BackWheelMass * Upgrade3Level +
				up4.BackWheelMass * Upgrade4Level;

		vehicleData.BackWheelSuspension += up1.BackWheelSuspension * Upgrade1Level +
			up2.BackWheelSuspension * Upgrade2Level + up3.BackWheelSuspension * Upgrade3Level +
				up4.BackWheelSuspension * Upgrade4Level;

		vehicleData.BodyMass += up1.BodyMass * Upgrade1Level +
			up2.BodyMass * Upgrade2Level + up3.BodyMass * Upgrade3Level +
				up4.BodyMass * Upgrade4Level;

		vehicleData.BreakBackWheelTorque += up1.BreakBackWheelTorque * Upgrade1Level +
			up2.BreakBackWheelTorque * Upgrade2Level + up3.BreakBackWheelTorque * Upgrade3Level +
				up4.BreakBackWheelTorque * Upgrade4Level;

		vehicleData.BreakFrontWheelTorque += up1.BreakFrontWheelTorque * Upgrade1Level +
			up2.BreakFrontWheelTorque * Upgrade2Level + up3.BreakFrontWheelTorque * Upgrade3Level +
				up4.BreakFrontWheelTorque * Upgrade4Level;

		vehicleData.CenterOfMasOffset += up1.CenterOfMasOffset * Upgrade1Level +
			up2.CenterOfMasOffset * Upgrade2Level + up3.CenterOfMasOffset * Upgrade3Level +
				up4.CenterOfMasOffset * Upgrade4Level;

		vehicleData.ForwardBackWheelSpeed += up1.ForwardBackWheelSpeed * Upgrade1Level +
			up2.ForwardBackWheelSpeed * Upgrade2Level + up3.ForwardBackWheelSpeed * Upgrade3Level +
				up4.ForwardBackWheelSpeed * Upgrade4Level;

		vehicleData.ForwardBackWheelTorque += up1.ForwardBackWheelTorque * Upgrade1Level +
			up2.ForwardBackWheelTorque * Upgrade2Level + up3.ForwardBackWheelTorque * Upgrade3Level +
				up4.ForwardBackWheelTorque * Upgrade4Level;

		vehicleData.ForwardFrontWheelSpeed += up1.ForwardFrontWheelSpeed * Upgrade1Level +
			up2.ForwardFrontWheelSpeed * Upgrade2Level + up3.ForwardFrontWheelSpeed * Upgrade3Level +
				up4.ForwardFrontWheelSpeed * Upgrade4Level;

		vehicleData.ForwardFrontWheelTorque += up1.ForwardFrontWheelTorque * Upgrade1Level +
			up2.ForwardFrontWheelTorque * Upgrade2Level + up3.ForwardFrontWheelTorque * Upgrade3Level +
				up4.ForwardFrontWheelTorque * Upgrade4Level;

		vehicleData.FrontDampingRatio += up1.FrontDampingRatio * Upgrade1Level +
			up2.FrontDampingRatio * Upgrade2Level + up3.FrontDampingRatio * Upgrade3Level +
				up4.FrontDampingRatio * Upgrade4Level;

		vehicleData.FrontWheelBounciness += up1.FrontWheelBounciness * Upgrade1Level +
			up2.FrontWheelBounciness * Upgrade2Level + up3.FrontWheelBounciness * Upgrade3Level +
				up4.FrontWheelBounciness * Upgrade4Level;

		vehicleData.FrontWheelFriction += up1.FrontWheelFriction * Upgrade1Level +
			up2.FrontWheelFriction * Upgrade2Level + up3.FrontWheelFriction * Upgrade3Level +
				up4.FrontWheelFriction * Upgrade4Level;

		vehicleData.FrontWheelMass += up1.FrontWheelMass * Upgrade1Level +
			up2.FrontWheelMass * Upgrade2Level + up3.FrontWheelMass * Upgrade3Level +
				up4.FrontWheelMass * Upgrade4Level;

		vehicleData.FrontWheelSuspension += up1.FrontWheelSuspension * Upgrade1Level +
			up2.FrontWheelSuspension * Upgrade2Level + up3.FrontWheelSuspension * Upgrade3Level +
				up4.FrontWheelSuspension * Upgrade4Level;

		vehicleData.LandFriction += up1.LandFriction * Upgrade1Level +
			up2.LandFriction * Upgrade2Level + up3.LandFriction * Upgrade3Level +
				up4.LandFriction * Upgrade4Level;

		vehicleData.OilTank += up1.OilTank * Upgrade1Level +
			up2.OilTank * Upgrade2Level + up3.OilTank * Upgrade3Level +
				up4.OilTank * Upgrade4Level;

		vehicleData.AngularDrag += up1.AngularDrag * Upgrade1Level +
			up2.AngularDrag * Upgrade2Level + up3.AngularDrag * Upgrade3Level +
				up4.AngularDrag * Upgrade4Level;

		vehicleData.RotateTorque += up1.RotateTorque * Upgrade1Level +
			up2.RotateTorque * Upgrade2Level + up3.RotateTorque * Upgrade3Level +
				up4.RotateTorque * Upgrade4Level;
		
		vehicleData.DownForce += up1.DownForce * Upgrade1Level +
			up2.DownForce * Upgrade2Level + up3.DownForce * Upgrade3Level +
				up4.DownForce * Upgrade4Level;
		
		vehicleData.ForwardPower += up1.ForwardPower * Upgrade1Level +
			up2.ForwardPower * Upgrade2Level + up3.ForwardPower * Upgrade3Level +
				up4.ForwardPower * Upgrade4Level;
		
		vehicleData.backPower += up1.backPower * Upgrade1Level +
			up2.backPower * Upgrade2Level + up3.backPower * Upgrade3Level +
				up4.backPower * Upgrade4Level;
		
		vehicleData.widdershins += up1.widdershins * Upgrade1Level +
			up2.widdershins * Upgrade2Level + up3.widdershins * Upgrade3Level +
				up4.widdershins * Upgrade4Level;


		// Starts with a full tank. Update drains Oil toward 0, and GameUI_Data shows it as a fill
		// amount.
		Global.Oil=1;

		//load vehicle data

		LoadData();

	}

	


	//This function is to load the vehicle data

	void LoadData()
	{
	
		//set the suspension of wheel

		JointSuspension2D wh=frontWheel.suspension;

		// JointSuspension2D is a struct, so it is copied out, edited and written back; editing wh
		// alone would not reach the joint.
		wh.frequency=vehicleData.FrontWheelSuspension;

		wh.dampingRatio=vehicleData.FrontDampingRatio;

		frontWheel.suspension=wh;

		wh=backWheel.suspension;

		wh.frequency=vehicleData.BackWheelSuspension;

		wh.dampingRatio=vehicleData.BackDampingRatio;

		backWheel.suspension=wh;

		//weight of body

		GetComponent<Rigidbody2D>().mass=vehicleData.BodyMass;

		//offset of centroid

		GetComponent<Rigidbody2D>().centerOfMass+=vehicleData.CenterOfMasOffset;
		
		 
		//angular-friction

		GetComponent<Rigidbody2D>().angularDrag=vehicleData.AngularDrag;


		//weight of wheel

		frontWheel.connectedBody.mass=vehicleData.FrontWheelMass;

		// Wheel masses go on the bodies the joints connect to, not on the car body.
		backWheel.connectedBody.mass=vehicleData.BackWheelMass;
		
     
		//settle the friction of wheel

		PhysicsMaterial2D wf=new PhysicsMaterial2D();

		// Each wheel gets its own new material, so front and back friction and bounciness stay
		// independent.
		wf.friction=vehicleData.FrontWheelFriction;

		wf.bounciness=vehicleData.FrontWheelBounciness;

		frontWheel.connectedBody.GetComponent<CircleCollider2D>().sharedMaterial = wf;

		PhysicsMaterial2D wb=new PhysicsMaterial2D();
		
		wb.friction=vehicleData.BackWheelFriction;
		
		wb.bounciness=vehicleData.BackWheelBounciness;
		
		backWheel.connectedBody.GetComponent<CircleCollider2D>().sharedMaterial = wb;

		//settle the ground friction

		LandMaterial.friction=vehicleData.LandFriction;



	}

	
	// Update is called once per frame
	void Update () 
	{


		//apply the vehicle's downforce

		Vector2 force=new Vector2(-(float)System.Math.Sin(Mathf.Deg2Rad*transform.eulerAngles.z)*vehicleData.DownForce,
		                          -(float)System.Math.Cos(Mathf.Deg2Rad*transform.eulerAngles.z)*vehicleData.DownForce);

		// The downforce vector is (−sin z, −cos z) × DownForce. At z = 0 it is (0, −DownForce); at
		// z = 90 it is (−DownForce, 0). It is added every rendered frame.
		GetComponent<Rigidbody2D>().AddForce(force);

		// ForwardPower pushes along (cos z, sin z), the body's local x axis. At z = 0 the push is
		// (ForwardPower, 0).
		Vector2 force1=new Vector2((float)System.Math.Cos(Mathf.Deg2Rad*transform.eulerAngles.z)*vehicleData.ForwardPower,
		                          (float)System.Math.Sin(Mathf.Deg2Rad*transform.eulerAngles.z)*vehicleData.ForwardPower);
		
		GetComponent<Rigidbody2D>().AddForce(force1);
		// backPower uses (sin z, cos z). At z = 0 it pushes up by backPower, and at z = 90 it
		// pushes along +x.
		Vector2 force2=new Vector2((float)System.Math.Sin(Mathf.Deg2Rad*transform.eulerAngles.z)*vehicleData.backPower,
		                           (float)System.Math.Cos(Mathf.Deg2Rad*transform.eulerAngles.z)*vehicleData.backPower);
		
		GetComponent<Rigidbody2D>().AddForce(force2);



		// These forces apply in the UI scene too. Distance, fuel and fall checks below run only in
		// a play scene.
		if(Application.loadedLevelName=="UI")
		{

			return;
		}
		//colculate the distance

		if(Global.Meters<(transform.position.x-startX)*0.7f)
		{
			// Distance is 0.7 × the x travelled from startX, and it only rises. Reaching x =
			// startX + 100 gives 70 m, and driving back does not lower it.
			Global.Meters=(transform.position.x-startX)*0.7f;
		}


		//colculate the oil-tank

		if(Global.Oil>0)
		{
			// Fuel drops by 0.03 × (1 − OilTank) per second. A full tank lasts about 33 s with
			// OilTank 0 and about 67 s with OilTank 0.5; at OilTank 1 it stays full.
			Global.Oil-=Time.deltaTime*0.03f*(1-vehicleData.OilTank);

			if(Global.Oil<=0)
			{
				// This runs once, because Oil is now at or below 0 and the outer test fails from
				// the next frame on. GameOver also sets Time.timeScale to 0.
				Camera.main.transform.GetComponentInChildren<TakePhoto>().CarPhoto();

				Global.GameOver();

				Global.DieNum=2;
				
			}
		}

		//The car falls to the ground, and then you simulate the car's death

		if(transform.position.y<-60&&GameOverState==0)
		{
			// GameOverState blocks a repeat once the car has fallen below y = -60.
			GameOverState=1;

			Camera.main.transform.GetComponentInChildren<TakePhoto>().CarPhoto();

			Global.GameOver();

			Global.DieNum=1;
			
		}




	}

	/// <summary>
	/// Called each physics step from FixedUpdate. Speedup adds torque RotateTorque − widdershins
	/// and drives forward, unless the body already moves left faster than 0.5, when it brakes
	/// instead. Any other non-None status adds −RotateTorque and reverses, unless the body moves
	/// right at 0.3 or more. Example: Speedup with velocity.x = −2 brakes.
	/// </summary>
	void ProcessControl()
	{

		//refresh the speed and the angular speed

		if(Global.CarStatus!=CarStatusEnum.None) 	
		{
			//Apply torque data wheel

			if(Global.CarStatus==CarStatusEnum.Speedup)
			{
				rigid.AddTorque(vehicleData.RotateTorque-vehicleData.widdershins);

				if(rigid.velocity.x>-0.5f)
				{
					Forward();
				}
				else
				{
					Brake();
				}

			}
			else
			{
				rigid.AddTorque(-vehicleData.RotateTorque);
				
				if(rigid.velocity.x<0.3f)
				{
					Backward();
				}
				else
				{
					Brake();
				}
				
			}

		}
		else
		{
			// With no input both motors are released so the wheels roll freely, and both engine
			// sounds stop.
			frontWheel.useMotor=false;
			
			backWheel.useMotor=false;

			AccelerationSound.Stop();

			SkidSound.Stop();
		}

	}



	// Update is called once per frame
	void FixedUpdate () 
	{
		// In the UI scene no control, air-time scoring or death countdown runs.
		if(Application.loadedLevelName=="UI")
		{
		
			return;
		}

		ProcessControl();

		// Air time is counted in physics steps, and each tier pays once. Step 30 adds 25 score and
		// one AirTimeCount, 60 adds 100, 90 adds 200, and every multiple of 120 adds 500. A
		// 240-step jump earns 25 + 100 + 200 + 500 + 500 = 1325.
		if(CarFly)
		{
			//start calculating the flying time

			AngleNowAndOld++;

			//calculating the flying time

			FlyTime++;

			//flyingtime += 1sec, score+1 meanwhile sound is playing

			if(FlyTime==30)
			{
				AddFlyCoin=1;

				Global.Score+=25;
				
				AirTimeCount+=1;

				// SoundPlay 0 stops the coin sound and 1 plays it; any other value leaves it as it
				// is.
				if(Global.myUserData.SoundPlay==0)
				{
					Camera.main.transform.FindChild("coinSound").GetComponent<AudioSource>().Stop();
				}

				if(Global.myUserData.SoundPlay==1)
				{
					Camera.main.transform.FindChild("coinSound").GetComponent<AudioSource>().Play();
				}



			}
			else if(FlyTime==60)
			{
				AddFlyCoin=2;

				Global.Score+=100;

				if(Global.myUserData.SoundPlay==0)
				{
					Camera.main.transform.FindChild("coinSound").GetComponent<AudioSource>().Stop();
				}
				
				if(Global.myUserData.SoundPlay==1)
				{
					Camera.main.transform.FindChild("coinSound").GetComponent<AudioSource>().Play();
				}

			}
			else if(FlyTime==90)
			{
				AddFlyCoin=3;
				
				Global.Score+=200;
				
				if(Global.myUserData.SoundPlay==1)
				{
					Camera.main.transform.FindChild("coinSound").GetComponent<AudioSource>().Play();
				}

				if(Global.myUserData.SoundPlay==0)
				{
					Camera.main.transform.FindChild("coinSound").GetComponent<AudioSource>().Stop();
				}

			}
			else if(FlyTime%120==0)
			{
				AddFlyCoin=4;
				
				Global.Score+=500;
				
				if(Global.myUserData.SoundPlay==0)
				{
					Camera.main.transform.FindChild("coinSound").GetComponent<AudioSource>().Stop();
				}
				
				if(Global.myUserData.SoundPlay==1)
				{
					Camera.main.transform.FindChild("coinSound").GetComponent<AudioSource>().Play();
				}


			}
	

		


		}
		else
		{
			// On the ground the tier is cleared every step.
			AddFlyCoin=0;
		}




		// Once CarDeath is set, the run ends on the 11th physics step that counts up DeathTime.
		// GameOver clears CarDeath, so this fires once. DieNum 3 shows the turnover image.
		if(CarDeath)
		{

			DeathTime++;

			if(DeathTime>10)
			{

				Camera.main.transform.GetComponentInChildren<TakePhoto>().CarPhoto();

				Global.GameOver();

				CarDeath=false;

				Global.DieNum=3;


			}
			
		}


	}

	/// <summary>
	/// A wheel's motor is enabled only for a nonzero speed, so a zero entry leaves that wheel free
	/// instead of locking it. signal = 1 arms the skid sound for the next Brake.
	/// </summary>
	void Backward()
	{

		signal=1;

		JointMotor2D motor;

		motor=new JointMotor2D();


		frontWheel.useMotor=(vehicleData.BackwardFrontWheelSpeed!=0);

		motor.motorSpeed=vehicleData.BackwardFrontWheelSpeed;//MotorSpeedFront

		motor.maxMotorTorque=vehicleData.BackwardFrontWheelTorque;//MaxMotorTorqueFront

		frontWheel.motor=motor;



		backWheel.useMotor=(vehicleData.BackwardBackWheelSpeed!=0);

		// JointMotor2D is a struct, so the front joint keeps its own copy, and reusing motor for
		// the back wheel leaves the front motor unchanged.
		motor.motorSpeed=vehicleData.BackwardBackWheelSpeed;//MotorSpeedBack

		motor.maxMotorTorque=vehicleData.BackwardBackWheelTorque;//MaxMotorTorqueBack
		
		backWheel.motor=motor;
		
	}


	/// <summary>
	/// Zero motor speed with the brake torque as the limit holds the wheels still. The skid sound
	/// starts only on the first Brake after Forward or Backward, because signal drops to 0 or below
	/// here.
	/// </summary>
	void Brake()
	{


		JointMotor2D motor;
		
		motor=new JointMotor2D();

		frontWheel.useMotor=true;

		motor.motorSpeed=0;//MotorSpeedFront
		
		motor.maxMotorTorque=vehicleData.BreakFrontWheelTorque;//MaxMotorTorqueFront
		
		frontWheel.motor=motor;

		
		
		backWheel.useMotor=true;
		
		motor.motorSpeed=0;//MotorSpeedBack
		
		motor.maxMotorTorque=vehicleData.BreakBackWheelTorque;//MaxMotorTorqueBack
		
		backWheel.motor=motor;

		if(Global.myUserData.SoundPlay>0)
		{
			if(!SkidSound.isPlaying&&signal>0)
			{
				SkidSound.Play();
			}

		}
		AccelerationSound.Stop();

		signal--;


		
	}

	/// <summary>
	/// Mirror of Backward with the Forward values, so a zero speed leaves that wheel's motor off.
	/// Driving stops the skid sound and starts the acceleration sound if sound is on and it is not
	/// already playing.
	/// </summary>
	void Forward()
	{
		signal=1;


		JointMotor2D motor;
		
		motor=new JointMotor2D();		


		frontWheel.useMotor=(vehicleData.ForwardFrontWheelSpeed!=0);

		motor.motorSpeed=vehicleData.ForwardFrontWheelSpeed;//MotorSpeedFront

		motor.maxMotorTorque=vehicleData.ForwardFrontWheelTorque;//MaxMotorTorqueFront

		frontWheel.motor=motor;



		backWheel.useMotor=(vehicleData.ForwardBackWheelSpeed!=0);

		motor.motorSpeed=vehicleData.ForwardBackWheelSpeed;//MotorSpeedBack

		motor.maxMotorTorque=vehicleData.ForwardBackWheelTorque;//MaxMotorTorqueBack
		
		backWheel.motor=motor;


		SkidSound.Stop();

		if(Global.myUserData.SoundPlay>0)
		{
			if(!AccelerationSound.isPlaying)
			{
				AccelerationSound.Play();
			}
		}


	}




	void OnBecameVisible()
	{
		
	}



	//If car flies, start timing the flying time





	void OnTriggerEnter2D(Collider2D other)
	{
		
		// Only these collider names count as ground; any other trigger leaves the flight state
		// alone.
		if(other.name=="Map0"||other.name=="Map1"||other.name=="Map2"||other.name=="Map3"||other.name=="BridgePart(Clone)"||other.name=="IceRoad"||other.name=="Map4")
		{

			CarFlyTime++;
			

			//if the car touchdown the ground, touchdown time=0
			
			
			CarFly=false;
			
			FlyTime=0;
			
			Angle=0;

		


		}
	}

	void OnTriggerStay2D(Collider2D other)
	{
		
		// Repeating the reset on every step of overlap keeps CarFly false from the next physics
		// step on. This covers the car leaving one ground piece while still touching another.
		if(other.name=="Map0"||other.name=="Map1"||other.name=="Map2"||other.name=="Map3"||other.name=="BridgePart(Clone)"||other.name=="IceRoad"||other.name=="Map4")
		{
			
			//if the car touchdown the ground, touchdown time=0

			CarFly=false;

			FlyTime=0;

			Angle=0;
		}

		
	}

	void OnTriggerExit2D(Collider2D other)
	{

		if(other.name=="Map0"||other.name=="Map1"||other.name=="Map2"||other.name=="Map3"||other.name=="BridgePart(Clone)"||other.name=="IceRoad"||other.name=="Map4")
		{

			// Leaving the ground starts a new jump from step 0.
			CarFly=true;//carfly

			FlyTime=0;

			CarFlyTime=0;

		}
	



		// This check runs on every trigger exit, whatever the other collider's name. When the car
		// has a child named diepoint, the entry count and the death countdown restart from 0.
		foreach(Transform child in transform)
		{

			if(child.name=="diepoint")
			{

				CarFlyTime=0;
				DeathTime=0;


			}


		}
	}

}
