/*
 * Builds a 3D strip mesh from the PolygonCollider2D outline by extruding each point to z=5 and
 * z=-5, with two triangles between neighbouring points and the v texture coordinate following x.
 */
using UnityEngine;

public class Track : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PolygonCollider2D poly=GetComponent<PolygonCollider2D>();
		Vector2[] p=poly.points;
		Mesh m=new Mesh();

		Vector3[] v=new Vector3[p.Length*2];
		for(int i=0;i<p.Length;i++)
		{
			v[i*2]=new Vector3(p[i].x,p[i].y,5);
			v[i*2+1]=new Vector3(p[i].x,p[i].y,-5);
		}

		int[] t=new int[p.Length*6];
		for(int i=0;i<p.Length-1;i++)
		{
			// Points i and i+1 give vertices 2i to 2i+3, and the two triangles cover the quad
			// between them.
			t[i*6]=i*2+1;
			t[i*6+1]=i*2;
			t[i*6+2]=i*2+2;
			t[i*6+3]=i*2+1;
			t[i*6+4]=i*2+2;
			t[i*6+5]=i*2+3;

		}
		Vector2[] uv=new Vector2[p.Length*2];
		for(int i=0;i<p.Length;i++)
		{
			uv[i*2]=new Vector2(0,p[i].x*0.1f);
			uv[i*2+1]=new Vector2(1,p[i].x*0.1f);

		}

		m.vertices=v;
		m.triangles=t;
		m.uv=uv;

		m.RecalculateNormals();

		GetComponent<MeshFilter>().mesh=m;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
