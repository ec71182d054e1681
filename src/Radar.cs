/*
 * Draws a minimap. Each frame it turns with the player's heading, hides every blip, then colours
 * blip j for animal j and moves it to that animal's x/z offset: red for an aggressive Bot, yellow
 * for any other Bot, green with no Bot.
 */
using UnityEngine;
using UnityEngine.UI;

public class Radar : MonoBehaviour 
{
	public GameObject[] gr;
	Transform pltr;
	PlayerController plc;
	Color calpha;
	float x,y,a;
	const float MAXR = 150f;

	void Awake()
	{
		calpha = new Color(1f,1f,1f,0f);
		pltr = GameObject.Find("Player").transform;
		plc = GameObject.Find("GameManager").GetComponent<PlayerController>();
	}

	void Update()
	{
		a = pltr.rotation.eulerAngles.y;
		transform.rotation = Quaternion.Euler(0f,0f,a);

		for (int i=0;i<gr.Length;i++)
		{
			gr[i].GetComponent<Image>().color = calpha;
		}

		// gr is indexed in step with animals, so it needs at least as many entries.
		for (int j=0;j<plc.animals.Length;j++)
		{
			if (plc.animals[j]!=null && j<plc.animals.Length)
			{
				Vector3 delt = plc.animals[j].transform.position - pltr.position;
				// Squared distance, so the cutoff of 150 shows animals within about 12.2 units.
				if (delt.sqrMagnitude < MAXR)
				{
					if (plc.animals[j].GetComponent<Bot>() != null)
					{
						if (plc.animals[j].GetComponent<Bot>().Agressive)
							gr[j].GetComponent<Image>().color = Color.red;
						else
							gr[j].GetComponent<Image>().color = Color.yellow;
					}
					else
					{
						gr[j].GetComponent<Image>().color = Color.green;
					}

				}
				else
				{
					gr[j].GetComponent<Image>().color = calpha;
				}
				a = pltr.rotation.eulerAngles.y;
				gr[j].transform.localPosition = new Vector3(delt.x, delt.z, 0);
			}

		}

	}
}
