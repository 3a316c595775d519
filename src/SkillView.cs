/*
 * Drives the skill UI. Init must run first to cache the SkillModel singleton. UpdateUi resets both
 * progress bars and labels to zero, and each Create method takes a card from the node pool under
 * its own key and parents it to its box.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillView : MonoBehaviour {
	public Scrollbar vortex_prog;
	public Text vortex_prog_lab;

	public Scrollbar meteorite_prog;
	public Text meteorite_prog_lab;

	public GameObject vortexItem;
	public GameObject vortexBox;

	public GameObject meteoriteItem;
	public GameObject meteoriteBox;


	SkillModel skill_model;

	public void Init() {
		skill_model = SkillModel.Instance;
	}

	public void UpdateUi(){
		// Always resets to zero and does not read SkillModel values.
		this.vortex_prog.size = 0;
		this.meteorite_prog.size = 0;
		this.vortex_prog_lab.text = "0%";
		this.meteorite_prog_lab.text = "0%";
	}
    /// <summary>
    /// 创建旋风卡牌
    /// </summary>
    /// <returns>The vortex.</returns>
	public GameObject CreateVortex(){
		GameObject item = NodePool.instance.getObj(Constants.pool_vortex, vortexItem);
		item.transform.SetParent(vortexBox.transform);
		return item;
	}
     /// <summary>
    /// 创建流星卡牌
    /// </summary>
    /// <returns>The meteorite.</returns>
	public GameObject CreateMeteorite(){
		GameObject item = NodePool.instance.getObj(Constants.pool_meteorite, meteoriteItem);
		item.transform.SetParent(meteoriteBox.transform);
		return item;
	}
}
