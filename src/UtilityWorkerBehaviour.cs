using UnityEngine;

/// <summary>
/// Use GetWorker() to create a GameObject and return its UtilityWorkerBehaviour component.
/// </summary>
public class UtilityWorkerBehaviour : MonoBehaviour
{
    public UtilityWorkerBehaviour()
    {
    }

	#region static
	static int s_counter = 0;
	
	/// <summary>
	/// Creates a new GameObject named “Worker Game Object” followed by a running number,
	/// which is kept alive across level loads.
	/// </summary>
	/// <returns>
	/// The worker - UtilityWorkerBehaviour class
	/// </returns>
	public static UtilityWorkerBehaviour GetWorker()
	{		
		// The counter makes each name distinct. It is never reset, so numbering runs on for the
		// whole process.
		GameObject go = new GameObject("Worker Game Object " + s_counter);
		s_counter++;
		return go.AddComponent<UtilityWorkerBehaviour>();
	}
	#endregion
	
	void Awake()
	{
		// Nothing here destroys a worker. It stays alive across level loads until destroyed
		// explicitly.
		DontDestroyOnLoad(gameObject);
	}
}
