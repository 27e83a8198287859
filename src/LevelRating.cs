/*
 * Shows one rating sprite per difficulty step for the level named by the sibling SelectLevel. All
 * sprites are disabled first, then the difficulty read from the level metadata asset sets how many
 * to enable from the start of the array.
 */
using UnityEngine;

using MelreRex;

public class LevelRating : MonoBehaviour 
{
    [SerializeField]
    private UISprite[] ratings = null;

	void Start() 
    {
        SetRatingsEnabled(this.ratings.Length, false);


        SelectLevel selectLevel = this.GetComponent<SelectLevel>();
        string name = selectLevel.LevelName;

        GameLevelsMetaData metaData = Utils.ReadGameLevelDataFromAsset();
        LevelDifficulty levelDifficulty = metaData.GetDifficulty(name);

        // Easy through Extreme map to 1 through 5 and any other value to 0; Extreme enables
        // ratings[0] to ratings[4], so it needs at least five sprites.
        int numRatings;
        switch(levelDifficulty) 
        {
        case LevelDifficulty.Easy:
            numRatings = 1;
            break;
        case LevelDifficulty.Normal:
            numRatings = 2;
            break;
        case LevelDifficulty.Challenging:
            numRatings = 3;
            break;
        case LevelDifficulty.Hard:
            numRatings = 4;
            break;
        case LevelDifficulty.Extreme:
            numRatings = 5;
            break;
        default:
            numRatings = 0;
            break;
        }

        SetRatingsEnabled(numRatings, true);
	}

    // count -- number of ratings to enable
    // enable -- enable or disable
    void SetRatingsEnabled(int count, bool enable) {
        // count must not exceed ratings.Length, or indexing goes past the array.
        for (int i = 0; i < count; i++)
            this.ratings[i].enabled = enable;
    }
}
