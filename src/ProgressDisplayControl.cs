/*
 * A singleton that finds the ProgressDisplay at game/ProgressDisplay and initialises it. OnSetUp
 * must run before init, because init uses the component that OnSetUp found.
 */
using UnityEngine;

public class ProgressDisplayControl
{
	private static readonly ProgressDisplayControl instance = new ProgressDisplayControl();

	private ProgressDisplay progressDisplay;

	public static ProgressDisplayControl Instance
	{
		get
		{
			return ProgressDisplayControl.instance;
		}
	}

	private ProgressDisplayControl()
	{
	}

	public void OnSetUp()
	{
		// If the path matches no active object, Find returns null and GetComponent throws.
		this.progressDisplay = GameObject.Find("game/ProgressDisplay").GetComponent<ProgressDisplay>();
		this.init();
	}

	public void init()
	{
		this.progressDisplay.init();
	}
}
