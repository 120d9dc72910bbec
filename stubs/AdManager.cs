// Stand-in for the ads, store and game-services manager: none of those services is here. Each call
// says so in the log; a reward video is never watched and a purchase is never paid.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour {
	public enum PageType { InGame, Upgrade, LvlSelection, Menu }
	public static AdManager instance;

	void Awake() {
		instance = this;
	}

	public void RunActions(PageType page, int level, int step) {
		Debug.Log("no ads here: " + page + " page, level " + level);
	}

	public void ShowMoreGames() {
		Debug.Log("no store here: more games not shown");
	}

	public void ShowLeaderBoards() {
		Debug.Log("no game services here: leaderboards not shown");
	}

	public void ShowAchievements() {
		Debug.Log("no game services here: achievements not shown");
	}

	public void ShowRewardVideoWithCallback(Action<bool> onDone) {
		Debug.Log("no ads here: no reward video");
		onDone(false);
	}

	// Unpaid: nothing is unlocked.
	public void BuyItem(int item, bool showLoading, Action<bool> onDone) {
		Debug.Log("no store here: item " + item + " not bought");
		onDone?.Invoke(false);
	}
}
