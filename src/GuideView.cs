/*
 * Shows tutorial steps described by GuideConfig entries in GuideMode and moves from one step to
 * the next. Init must run first, to pick up the controller and model and to hide the box.
 * showGuide looks up a step, records its nextid, and shows, places or hides the arrow, description
 * image, arrow animation and highlight frame. NextGuide starts the game and marks the guide as
 * finished for steps 3 and 5 to 7, then shows the recorded next step.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideView : MonoBehaviour {
	public GameObject guide_box;
	public GameObject bg_mask;
	public GameObject arrow;
	public GameObject frame;
	public Image guide_draw_img;
	public Animator arrow_anim;
	public Sprite[] guide_draw_img_arr;

	private GuideController guide_control;
	private GuideMode guide_model;

	public int CurrentId = 0;
	private int NextId = 0;

	public void Init()
	{
		guide_control = GuideController.Instance;
		guide_model = GuideMode.Instance;
		guide_box.SetActive(false);
	}

	public void showGuide(int id)
	{
		// Id 0 ends the guide: the box is hidden and CurrentId is reset, so a later call for a
		// step that was shown before is no longer ignored.
		if (id == 0)
		{
			CurrentId = id;
			guide_box.SetActive(false);
			return;
		}
		else if (id == CurrentId || !guide_model.Guide_config.ContainsKey(id))
		{
			// Asking for the step already on screen, or an id missing from the config, is ignored
			// and leaves NextId unchanged.
			return;
		}
		CurrentId = id;
		guide_box.SetActive(true);
		GuideConfig config = guide_model.Guide_config[id];
		NextId = config.nextid;
		// An alpha of -1 hides the arrow; any other value only replaces the image's alpha and
		// keeps its colour.
		if (config.arrow.alpha == -1)
		{
			arrow.SetActive(false);
		}
		else
		{
			arrow.SetActive(true);
			Color arrow_color = arrow.GetComponent<Image>().color;
			arrow_color.a = config.arrow.alpha;
			arrow.GetComponent<Image>().color = arrow_color;
			arrow.transform.localPosition = new Vector2(config.arrow.x, config.arrow.y);
			arrow.transform.rotation = Quaternion.Euler(0, 0, config.arrow.angle);
		}
		if (config.des_index == -1)
		{
			guide_draw_img.gameObject.SetActive(false);
		}
		else
		{
			guide_draw_img.gameObject.SetActive(true);
			Debug.Log("index="+config.des_index);
			// des_index indexes guide_draw_img_arr directly, so it must be below that array's
			// length.
			guide_draw_img.sprite = guide_draw_img_arr[config.des_index];
			guide_draw_img.SetNativeSize();
			Debug.Log(config.des_img_x+"  "+ config.des_img_y);
			guide_draw_img.transform.localPosition = new Vector2(config.des_img_x, config.des_img_y);
		}
		if (config.anim_index == -1)
		{
			arrow_anim.gameObject.SetActive(false);
		}
		else
		{
			arrow_anim.gameObject.SetActive(true);
			arrow_anim.Play("arrow_anim_"+config.anim_index);
		}
		if (config.frame.alpha == -1)
		{
			frame.SetActive(false);
		}
		else
		{
			frame.SetActive(true);
			Color frame_color = frame.GetComponent<Image>().color;
			frame_color.a = config.frame.alpha;
			frame.GetComponent<Image>().color = frame_color;
			frame.transform.localPosition = new Vector2(config.frame.x, config.frame.y);
			frame.GetComponent<RectTransform>().sizeDelta = new Vector2(config.frame.width, config.frame.height);
			// The mask moves opposite to the frame: a frame at (120, -40) puts the mask at (-120,
			// 40).
			bg_mask.transform.localPosition = new Vector2(config.frame.x * -1, config.frame.y * -1);
		}
	}

	public void NextGuide()
	{
		if (CurrentId == 0)
		{
			return;
		}
		switch (CurrentId)
		{
			case 3:
				GameUiController.Instance.BeginGame();
				GameData.Instance.LocalData.GuideIsOver = true;
				break;
			case 5:
			case 6:
			case 7:
				GameUiController.Instance.BeginGame();
				GameData.Instance.LocalData.GuideIsOver = true;
				break;
			case 2:
				break;
			default:
				break;
		}
		// For the last step this receives nextid 0, which hides the guide.
		showGuide(NextId);
	}
}
