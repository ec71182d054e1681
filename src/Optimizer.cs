/*
 * Activates objects tagged gtag that are within squared distance sqrDist of this object and
 * deactivates farther ones. Each frame it checks steps objects in round-robin order, from a list
 * gathered once in Start.
 */
using UnityEngine;

public class Optimizer : MonoBehaviour 
{


    public bool on;
    public float sqrDist;

    public int steps;


    public string gtag;

    int x;

    GameObject[] g;
	Transform[] trg;

    Vector3 vdist;
	
	Transform tr;

    // Use this for initialization
    void Start() 
	{
		tr = transform;
		g = GameObject.FindGameObjectsWithTag(gtag);
		
		trg = new Transform[g.Length];
		for(int j =0; j < g.Length; j ++)
		{
			trg[j] = g[j].transform;
		}
        Debug.Log("<color=red>LOD OBJS = " + g.Length + "</color>");
    }
	
    // Update is called once per frame
    void Update() 
	{
        if(on)
		{
			// With 200 objects and steps 10, a full sweep takes 20 frames.
			for (int ii = 1; ii <= steps; ii++)
			{
				x++;
				
				if (x >= g.Length) x = 0;
				
				if(x < g.Length && g[x] != null)
				{
					vdist = trg[x].position - tr.position;
					if (g[x].activeSelf)
					{
						if (vdist.sqrMagnitude >= sqrDist)
						{
							g[x].SetActive(false);
						}
					}
					else 
					{
						if (vdist.sqrMagnitude <= sqrDist)
						{
							g[x].SetActive(true);
						}
					}
				}
			}
		 }
    }
}
