/*
 * Shows progress through the current block of 20 levels. initData reads the player level and works
 * out the block's end and the marker's x position. initUI then writes the labels, the slider value
 * and the marker position. init runs the two in that order.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressDisplay : MonoBehaviour
{
	public Slider mainSlider;

	public GameObject mainProg;

	public Text mainProgText;

	public Text mainEndText;

	private float distance;

	/// <summary>
	/// Marker x at zero progress. Each level adds distance (11), so a full block spans 220.
	/// </summary>
	private float startPos = -120f;

	private int nowLevel;

	private int endLevel;

	private float gap;

	private float posX;

	private float posY;

	private float posZ;

	public void init()
	{
		this.initData();
		this.initUI();
	}

	public void initData()
	{
		this.distance = 11f;
		this.nowLevel = GameData.Instance.PlayerData.Level;
		// A multiple of 20 counts as the end of its own block: level 40 gives endLevel 40, and
		// level 41 gives 60.
		if (this.nowLevel != 0 && this.nowLevel % 20 == 0)
		{
			this.endLevel = this.nowLevel;
		}
		else
		{
			this.endLevel = (GameData.Instance.PlayerData.Level / 20 + 1) * 20;
		}
		// gap is the number of levels done in the block. Level 27 gives endLevel 40 and gap 7, so
		// posX is -120 + 77 = -43.
		this.gap = 20 - (this.endLevel - this.nowLevel);
		this.posX = this.startPos + this.gap * this.distance;
		this.posY = this.mainSlider.transform.localPosition.y;
		this.posZ = this.mainSlider.transform.localPosition.z;
	}

	public void initUI()
	{
		this.mainProgText.text = string.Concat(this.nowLevel);
		this.mainEndText.text = string.Concat(this.endLevel);
		if (this.nowLevel == 0)
		{
			this.posX = this.startPos;
			this.mainProg.transform.localPosition = new Vector3(this.posX, this.posY, this.posZ);
			this.mainSlider.value = 0f;
		}
		else if ((this.nowLevel % 20) / 20f == 0f)
		{
			// A finished block shows a full bar, with the marker at -120 + 220 = 100.
			this.posX = this.startPos + 20f * this.distance;
			this.mainProg.transform.localPosition = new Vector3(this.posX, this.posY, this.posZ);
			this.mainSlider.value = 1f;
		}
		else
		{
			// Level 27 shows 7/20 = 0.35.
			this.mainSlider.value = (this.nowLevel % 20) / 20f;
			this.mainProg.transform.localPosition = new Vector3(this.posX, this.posY, this.posZ);
		}
	}
}
