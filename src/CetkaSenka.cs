/*
 * Slides a brush along a row of slots to the local position stored for its current state, and
 * jumps straight there instead of sliding when it moves between a mode's parked slot and its
 * neighbour. Start builds an 18-entry position table and reshapes it according to the mode flag
 * that is set. PromeniStanje records the new state and does the jumping. Update glides the brush
 * toward the entry for the current state each frame.
 */
using UnityEngine;

public class CetkaSenka : MonoBehaviour
{
	public int stanjeCetke;
	Vector3[] pozicije;
	public bool senkaJe = false;
	public bool rumeniloJe = false;
	public bool ruzJe = false;

	void Start()
	{
		// Each state number is an index into this table, so stanjeCetke must stay within 0 to 17
		// for Update to read it. Every entry has the same y and z; only x varies.
		pozicije = new Vector3[18];
		pozicije[0] = new Vector3(-0.068f, 0.01990001f, 0f);
		pozicije[1] = new Vector3(-0.0116f, 0.01990001f, 0f);
		pozicije[2] = new Vector3(0.0425f, 0.01990001f, 0f);
		pozicije[3] = new Vector3(0.1578f, 0.01990001f, 0f);
		pozicije[4] = new Vector3(0.1578f, 0.01990001f, 0f);
		pozicije[5] = new Vector3(0.1578f, 0.01990001f, 0f);
		pozicije[6] = new Vector3(0.1578f, 0.01990001f, 0f);
		pozicije[7] = new Vector3(0.1578f, 0.01990001f, 0f);
		pozicije[8] = new Vector3(0.1578f, 0.01990001f, 0f);
		pozicije[9] = new Vector3(0.1578f, 0.01990001f, 0f);
		pozicije[10] = new Vector3(0.1578f, 0.01990001f, 0f);
		pozicije[11] = new Vector3(0.1578f, 0.01990001f, 0f);
		pozicije[12] = new Vector3(0.1578f, 0.01990001f, 0f);
		pozicije[13] = new Vector3(0.1578f, 0.01990001f, 0f);
		pozicije[14] = new Vector3(0.1578f, 0.01990001f, 0f);
		pozicije[15] = new Vector3(0.1578f, 0.01990001f, 0f);
		pozicije[16] = new Vector3(0.1578f, 0.01990001f, 0f);
		pozicije[17] = new Vector3(-0.208f, 0.01990001f, 0f);
		// Only the first flag that is set reshapes the table, checked in the order senkaJe,
		// rumeniloJe, ruzJe, so the flags must be set before Start runs. In each mode one slot
		// ends up at x -0.208: slot 17 for senka, 6 for rumenilo and 9 for ruz.
		if (senkaJe)
		{
		}
		else if (rumeniloJe)
		{
			pozicije[6] = new Vector3(-0.208f, 0.01990001f, 0f);
		}
		else if (ruzJe)
		{
			pozicije[0] = new Vector3(-0.0661f, 0.01990001f, 0f);
			pozicije[1] = new Vector3(-0.0149f, 0.01990001f, 0f);
			pozicije[2] = new Vector3(0.0362f, 0.01990001f, 0f);
			pozicije[9] = new Vector3(-0.208f, 0.01990001f, 0f);
		}
	}

	/// <summary>
	/// A move between the mode's -0.208 slot and the slot just below it (17 and 16, 6 and 5, or 9
	/// and 8) places the brush at once, leaving Update nothing to glide. Any other change only
	/// records the state and lets Update slide the brush. With no mode flag set, the state is not
	/// changed.
	/// </summary>
	public void PromeniStanje(int novo)
	{
		if (senkaJe)
		{
			if (stanjeCetke == 17 && novo == 16)
			{
				transform.localPosition = pozicije[16];
				stanjeCetke = novo;
			}
			else if (stanjeCetke == 16 && novo == 17)
			{
				transform.localPosition = pozicije[17];
				stanjeCetke = novo;
			}
			else
			{
				stanjeCetke = novo;
			}
		}
		else if (rumeniloJe)
		{
			if (stanjeCetke == 6 && novo == 5)
			{
				transform.localPosition = pozicije[5];
				stanjeCetke = novo;
			}
			else if (stanjeCetke == 5 && novo == 6)
			{
				transform.localPosition = pozicije[6];
				stanjeCetke = novo;
			}
			else
			{
				stanjeCetke = novo;
			}
		}
		else if (ruzJe)
		{
			if (stanjeCetke == 9 && novo == 8)
			{
				transform.localPosition = pozicije[8];
				stanjeCetke = novo;
			}
			else if (stanjeCetke == 8 && novo == 9)
			{
				transform.localPosition = pozicije[9];
				stanjeCetke = novo;
			}
			else
			{
				stanjeCetke = novo;
			}
		}
	}

	void Update()
	{
		// Only x is compared because every slot has the same y and z. The brush moves at 0.4 units
		// per second and stops once it is within 0.001 of the target x.
		if (Mathf.Abs(transform.localPosition.x - pozicije[stanjeCetke].x) > 0.001f)
		{
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, pozicije[stanjeCetke], Time.deltaTime * 0.4f);
		}
	}
}
