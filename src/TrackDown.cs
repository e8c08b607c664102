/*
 * Builds a flat fill mesh at depth ZOffset that reaches from the parent's collider outline down to
 * BaseLine. Each outline segment adds a top and a bottom vertex at both of its ends. Texture
 * coordinates are the vertex x and y scaled by 0.15.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrackDown : MonoBehaviour {


	public float BaseLine=-100;
	public float ZOffset=-5;
	// Use this for initialization
	void Start () {
		Vector2[] p=transform.parent.GetComponent<PolygonCollider2D>().points;
		Mesh m=new Mesh();

		List<Vector3> v=new List<Vector3>();

		for(int i=0;i<p.Length-1;i++)
		{
			// Only segments running toward larger x are kept, so segments that are vertical or run
			// back left add no vertices.
			if(p[i+1].x>p[i].x)
			{
				v.Add(new Vector3(p[i].x,p[i].y,ZOffset));
				v.Add(new Vector3(p[i].x,BaseLine,ZOffset));
				
				v.Add(new Vector3(p[i+1].x,p[i+1].y,ZOffset));
				v.Add(new Vector3(p[i+1].x,BaseLine,ZOffset));
			}
		}
				
		
		

		List<int> t=new List<int>();
		// Triangles join each vertex pair to the next, so the end of one kept segment also joins
		// the start of the next kept segment.
		for(int i=0;i<v.Count/2-1;i++)
		{
			t.Add(2*i+1);
			t.Add(2*i);
			t.Add(2*i+2);

			t.Add(2*i+1);
			t.Add(2*i+2);
			t.Add(2*i+3);
		}
		List<Vector2> uv=new List<Vector2>();
		foreach(var v1 in v)
		{
			uv.Add(new Vector2(v1.x*0.15f,v1.y*0.15f));
		}
		m.vertices=v.ToArray();
		m.triangles=t.ToArray();
		m.uv=uv.ToArray();
		m.RecalculateNormals();
		GetComponent<MeshFilter>().mesh=m;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
