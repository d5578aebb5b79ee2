// Stand-in for the ad service's manager: it shows no ad, and prints what it was asked for.
using UnityEngine;

public enum GameState { GAME_PLAY, MENU, LEVEL_FAIL }

public class OBMENOAdsManager : MonoBehaviour
{
	public static OBMENOAdsManager Instance;

	void Awake () { Instance = this; }

	public void ShowAd (GameState state) { print ("Ads: ShowAd " + state + " (no ad shown)"); }
	public void ShowMoreGames () { print ("Ads: ShowMoreGames"); }
	public void Share () { print ("Ads: Share"); }
}
