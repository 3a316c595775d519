/*
 * An eagerly created singleton with a private constructor and no state or behaviour beyond its
 * Instance accessor.
 */
using UnityEngine;

public class ProgressDisplayModel
{
	private static readonly ProgressDisplayModel instance = new ProgressDisplayModel();

	public static ProgressDisplayModel Instance
	{
		get
		{
			return ProgressDisplayModel.instance;
		}
	}

	private ProgressDisplayModel()
	{
	}
}
