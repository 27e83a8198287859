using UnityEngine;

/// <summary>
/// Persistent singleton that broadcasts messageToSend each time the main scene loads.
/// </summary>
public class AdServer : MonoBehaviour
{
    
	public static AdServer Instance { get; private set; }
	
    [SerializeField]
    string messageToSend;

    bool isDestroyingDuplicate;

    void Awake()
    {
        // https://unity3d.com/learn/tutorials/modules/beginner/live-training-archive/persistence-singletons
        if (Instance != null && Instance != this)
        {
            // Start and OnLevelWasLoaded can still run before Destroy takes effect, so this flag
            // makes them do nothing.
            isDestroyingDuplicate = true;
            // destroy duplicate gameobject
            Destroy(this.gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(this);
        }
    }

    void Start()
    {
        // Don't do anything if we are destroyed
        if (isDestroyingDuplicate)
        {
            return;
        }

    }

    void OnLevelWasLoaded(int level)
    {
        // Don't do anything if we are destroyed
        if (isDestroyingDuplicate)
        {
            return;
        }

        // send a message when the main scene was loaded
        if (Application.loadedLevelName == "Main Scene")
        {
            // The scene name must match exactly, spaces and case included.
            Messenger.Broadcast(messageToSend);
        }
    }
}
