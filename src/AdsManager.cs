using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;
	
	[SerializeField]
	private string androidAppToken;
	[SerializeField]
	private string androidAppSecret;
	[SerializeField]
	private string iosAppToken;
	[SerializeField]
	private string iosAppSecret;
	
	[SerializeField]
	private string storeItemEnhancedID;
	
	public float timeAdLastShown;
    bool _canShowAds;
	float threshold = 60 * 3; // three minutes
	
	/**
	 * How many times we should initially run the app before showing ads.
	 * */
	int startAdsThreshold = 2;

    /// <summary>
    /// Reading this property has a side effect: a true result also resets timeAdLastShown. For
    /// example, with timeAdLastShown at 0, the first read after 180 seconds returns true, and the
    /// next true comes 180 seconds after that.
    /// </summary>
    public bool IsTimeForAd
	{
		get
		{
			if (CanShowAds && Time.time - timeAdLastShown > threshold)
			{
				// reset time
				timeAdLastShown = Time.time;
				// trigger
				return true;
			}
			else
			{
				return false;
			}
		}
	}

    public bool CanShowAds
    {
        get
        {
			if (_canShowAds &&
			    GameManager.Instance.LevelName.StartsWith("Tutorial"))
			{
				return false;
			}
            return _canShowAds;
        }
    }

    void Awake()
    {
        // Only the first instance registers for OnBillerReady. OnDestroy still removes the
        // listener on every instance.
        if (Instance == null)
        {
            Instance = this;
            Messenger<bool>.AddListener("OnBillerReady", OnBillerReady);
        }
    }

    void OnDestroy()
    {
        Messenger<bool>.RemoveListener("OnBillerReady", OnBillerReady);
    }

    void OnBillerReady(bool canMakePurchases)
    {
        if (canMakePurchases)
        {
            // The app must have run more than startAdsThreshold times, so with the default of 2,
            // ads begin on the third recorded run.
            bool meetRating = AISPlayerPrefs.GetInt("times_run") > startAdsThreshold;
            bool premiumStoreItemNotAvailable = StoreManager.Instance.CheckStoreItemAvailable(storeItemEnhancedID);
            
            _canShowAds = meetRating && premiumStoreItemNotAvailable;
        }   
    }

  

    void OnApplicationPause(bool pauseStatus)
    {
    }

}
