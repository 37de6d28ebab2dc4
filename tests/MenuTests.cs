/*
 * Walks the menu flow with nothing listening, so no cross-promotion content loads. Each test
 * checks which scene objects exist and the ad, audio and link lines that each command prints.
 * Names ending in (Clone) are panels created at run time, so a missing clone means the panel was
 * destroyed rather than hidden.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void GameStartsOnTheMainMenu ()
	{
		// Start returns everything printed during startup.
		var said = Start (false);
		Assert.Contains ("Banner requested", said);
		Assert.True (Shows ("MainMenu/PlayButton"));
		// Neither play panel exists yet, and the selection panel exists neither in the scene nor
		// as a clone.
		Assert.False (Shows ("MainGamePlayPanelForCharacter1") || Shows ("MainGamePlayPanelForCharacter4"));
		Assert.False (Shows ("MainCharacterSelectionPanel") || Shows ("MainCharacterSelectionPanel(Clone)"));
	}

	[Fact]
	public void PlayOpensTheSelectionPanel ()
	{
		Start (false);
		// Play returns only this tap's output, so the counts below cover just this tap.
		var said = Play ("tap PlayButton");
		Assert.True (Shows ("MainCharacterSelectionPanel(Clone)/char1"));
		Assert.False (Shows ("MainMenu") || Shows ("MoreAppsButton"));
		Assert.Equal (1, Count (said, "Interstitial shown"));
		Assert.Contains ("Effects plays buttonSound", said);
		Play ("tap PreviousButton");
		Assert.True (Shows ("MainMenu"));
	}

	[Fact]
	public void ACharacterZoomsAndOpensItsPlayPanel ()
	{
		Start (false);
		Play ("tap PlayButton");
		// Once a character is chosen, the others stop taking taps, and only the chosen character's
		// text shows.
		Assert.Contains ("Voice plays gorillaSound", Play ("tap char3"));
		Assert.Contains ("nothing to tap at char2", Play ("tap char2"));
		Assert.True (Shows ("text3"));
		Assert.False (Shows ("text2"));
		// The chosen character is raised to order 4 and its background to 3, while the other
		// characters stay at 2 and their backgrounds at -2.
		Assert.Equal (new[] { 2, 2, 4, 2 }, new[] { "char1", "char2", "char3", "char4" }.Select (c => GameObject.Find (c).GetComponent<SpriteRenderer> ().sortingOrder));
		Assert.Equal (new[] { -2, -2, 3, -2 }, new[] { "char1bg", "char2bg", "char3bg", "char4bg" }.Select (c => GameObject.Find (c).GetComponent<SpriteRenderer> ().sortingOrder));
		// One second in, char3 has moved to (0, -65), is scaled to 55 and has no rotation.
		Play ("wait 1");
		var character = GameObject.Find ("char3").transform;
		Assert.Equal (new Vector3 (0, -65, 0), character.localPosition);
		Assert.Equal (new Vector3 (55, 55, 1), character.localScale);
		Assert.Equal (new Vector3 (), character.localRotation.eulerAngles);
		// By four seconds in total, the banner hides and the play panel clone replaces the
		// selection panel.
		Assert.Contains ("Banner hidden", Play ("wait 3"));
		Assert.True (Shows ("MainGamePlayPanelForCharacter3(Clone)/PreviousButton"));
		Assert.False (Shows ("MainCharacterSelectionPanel(Clone)"));
	}

	[Fact]
	public void BackGoesFromAPlayPanelToTheSelectionThenToTheMainMenuWithOneInterstitialAfterAGameOver ()
	{
		Start (false);
		Play ("tap PlayButton");
		Play ("tap char3");
		Play ("wait 4");
		var said = Play ("tap MainGamePlayPanelForCharacter3(Clone)/PreviousButton");
		// Carriage returns are stripped so the exact line order compares equal whatever the
		// newline style.
		Assert.Equal ("Banner shown\nVoice stops\nEffects plays buttonClick\nMusic stops\n", said.Replace ("\r", ""));
		Assert.False (Shows ("MainMenu") || Shows ("MainGamePlayPanelForCharacter3(Clone)"));
		var character = GameObject.Find ("MainCharacterSelectionPanel(Clone)/char3").transform;
		// Going back puts char3 at its selection spot, (-100, -140) with scale 25, and char2's
		// collider is enabled again.
		Assert.Equal ((new Vector3 (-100, -140, 0), new Vector3 (25, 25, 0)), (character.localPosition, character.localScale));
		Assert.True (GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled);

		// With the game-over flag set, going back to the main menu shows one interstitial and
		// resets the flag to 0.
		PlayerPrefs.SetInt ("itsGameOver", 1);
		said = Play ("tap PreviousButton");
		Assert.Equal (1, Count (said, "Interstitial shown"));
		Assert.Contains ("Music plays backGroundMusic", said);
		Assert.True (Shows ("MainMenu") && Shows ("MoreAppsButton"));
		Assert.False (Shows ("MainCharacterSelectionPanel(Clone)"));
		Assert.Equal (0, PlayerPrefs.GetInt ("itsGameOver"));
	}

	[Fact]
	public void EscapeGoesBackFromThePanelsAndQuitsFromTheMainMenu ()
	{
		Start (false);
		Play ("tap PlayButton");
		Play ("escape");
		Assert.True (Shows ("MainMenu"));
		Play ("tap PlayButton");
		Play ("tap char4");
		Play ("wait 4");
		// Escape from a play panel returns to the selection with the banner shown, and a second
		// escape returns to the main menu.
		Assert.Contains ("Banner shown", Play ("escape"));
		Assert.True (Shows ("MainCharacterSelectionPanel(Clone)/char4"));
		Assert.False (Shows ("MainGamePlayPanelForCharacter4(Clone)") || Shows ("MainMenu"));
		Play ("escape");
		Assert.True (Shows ("MainMenu"));
		Assert.False (Application.quit);
		// With nothing listening, escape on the main menu quits at once instead of opening an exit
		// screen.
		Assert.Contains ("Application.Quit", Play ("escape"));
		Assert.True (Application.quit);
	}

	[Fact]
	public void SoundOffSilencesEffectsAndMusicUntilOnAgain ()
	{
		Start (false);
		Assert.Contains ("Music is silent", Play ("tap SoundButton"));
		// While sound is off, neither a tap nor going back prints any "plays" line.
		Assert.DoesNotContain ("plays", Play ("tap PlayButton") + Play ("tap PreviousButton"));
		Assert.Contains ("Music plays backGroundMusic", Play ("tap SoundButton"));
	}

	[Fact]
	public void FacebookOpensThePage ()
	{
		Start (false);
		Assert.Contains ("OpenURL https://www.facebook.com/examplegamesstudio?fref=ts", Play ("tap FacebookButton"));
	}
}
