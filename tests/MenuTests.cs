/*
 * Checks the splash and menu scenes and the settings kept in PlayerPrefs: panel switching, the
 * escape key, level unlocks, the music switches and gun choice. Click calls a button handler, and
 * Press adds a key to Input.keys. Both then run one frame, so each check sees what the scripts did
 * in that frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    static MenuManager Menu => Find<MenuManager>("MenuManager");

    static void Click(System.Action button)
    {
        button();
        Engine.Frame();
    }

    static void Press(KeyCode key)
    {
        Input.keys.Add(key);
        Engine.Frame();
    }

    [Fact]
    public void SplashLoadsTheMenuAfterThreeSeconds()
    {
        // The splash scene (index 0) switches to the menu (index 1) between 2.9 and 3.1 s.
        Load("Splash");
        Engine.Run(2.9f);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MenuShowsOnePanelAtATime()
    {
        Load("Menu");
        Engine.Frame();
        // The flags are in this order: main menu, quit dialog, level selection, settings.
        Assert.Equal(new[] { true, false, false, false }, new[] { Shown("Mainmenu"), Shown("Escape"), Shown("levelselection"), Shown("settingpanel") });
        Click(Menu.setting);
        Assert.Equal(new[] { false, false, false, true }, new[] { Shown("Mainmenu"), Shown("Escape"), Shown("levelselection"), Shown("settingpanel") });
        Click(Menu.HomeLevelManager);
        Assert.True(Shown("Mainmenu") && !Shown("settingpanel"));
        Click(Menu.Play);
        Assert.True(Shown("levelselection") && !Shown("Mainmenu"));
        Click(Menu.Back);
        Assert.True(Shown("Mainmenu") && !Shown("levelselection"));
        Click(Menu.moregame);
        Click(Menu.rateus);
        // moregame and rateus each print one OpenURL line with the same store prefix, so splitting
        // on it gives two extra pieces.
        Assert.Equal(2, Printed().Split("OpenURL https://play.google.com/store/apps/details?id=").Length - 1);
        // yes on the quit dialog shows up as Engine.quit.
        Click(Menu.yes);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EscapeOpensTheQuitPanelOnlyFromTheMainMenuAndNoClosesOnlyThat()
    {
        Load("Menu");
        Click(Menu.Play);
        // Escape from level selection does nothing, and No there leaves that panel open and shows
        // no interstitial. From the main menu, Escape swaps in the quit panel, and No swaps back
        // and prints ShowInterstitial.
        Press(KeyCode.Escape);
        Assert.True(Shown("levelselection") && !Shown("Escape"));
        Click(Menu.Nobutton);
        Assert.True(Shown("levelselection"));
        Assert.DoesNotContain("ShowInterstitial", Printed());
        Click(Menu.Back);
        Press(KeyCode.Escape);
        Assert.True(Shown("Escape") && !Shown("Mainmenu"));
        Click(Menu.Nobutton);
        Assert.True(Shown("Mainmenu") && !Shown("Escape"));
        Assert.Contains("ShowInterstitial", Printed());
    }

    [Fact]
    public void MenuOpensOnLevelSelectionAfterAWonLevel()
    {
        Level(1);
        // next() goes back to the menu scene, which then opens on level selection, not the main
        // menu.
        Find<Gamemanager>("Gamemaster").next();
        Engine.Run(0.1f);
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Shown("levelselection") && !Shown("Mainmenu"));
    }

    [Fact]
    public void KeyFDeletesEverySavedKey()
    {
        PlayerPrefs.SetInt("L2", 1);
        PlayerPrefs.SetInt("M1911", 1);
        Load("Menu");
        // F clears every saved key, the ints and the music string alike.
        Press(KeyCode.F);
        Assert.Equal(0, PlayerPrefs.GetInt("L2") + PlayerPrefs.GetInt("M1911"));
        Assert.Equal("", PlayerPrefs.GetString("MusicOn"));
    }

    [Fact]
    public void LevelSelectionMirrorsUnlocksAndAButtonLoadsTheLevel()
    {
        PlayerPrefs.SetInt("L3", 1);
        // Only a value of 1 unlocks: L10 set to 2 stays locked, and L2, never set, shows its lock.
        PlayerPrefs.SetInt("L10", 2);
        Load("Menu");
        Click(Menu.Play);
        Assert.True(Shown("level3unlock") && !Shown("level3lock"));
        Assert.True(Shown("level2lock") && !Shown("level2unlock"));
        Assert.True(Shown("level10lock") && !Shown("level10unlock"));
        Gamemanager.totalenemy = 7;
        // L3 sets the level number, clears totalenemy and shows loading; the next frame loads
        // scene 2.
        Find<locking>("locking").L3();
        Assert.Equal(3, locking.levelnumber);
        Assert.Equal(0, Gamemanager.totalenemy);
        Assert.True(Shown("loading"));
        Engine.Frame();
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void MusicSwitchFlipsTheSavedValueAndTheAudioFollows()
    {
        Load("Menu");
        var source = Find<AudioSource>("Menu music");
        // While MusicOn holds "True", the menu music stays silent. Flipping it to "False" starts
        // playback, and the settings panel then shows MusicOff.
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
        Engine.Frame();
        Assert.False(source.isPlaying);
        Click(Find<MusicManager>("Menu music").MusicOnOff);
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.True(source.isPlaying);
        Click(Menu.setting);
        Assert.True(Shown("MusicOff") && !Shown("MusicOn"));

        // The in-game Music script keeps its own key, Musicon with a lower-case o, and behaves the
        // same way from the pause panel.
        var game = Level(1);
        game.pausebutt0n();
        Engine.Run(0.1f);
        Click(Find<Music>("Music").Musiconoff);
        Assert.Equal("False", PlayerPrefs.GetString("Musicon"));
        Assert.True(Find<AudioSource>("Music").isPlaying);
        Assert.True(Shown("musicoff") && !Shown("musicon"));
    }

    [Fact]
    public void MusicSettingIsNormalisedOnStartInBothScripts()
    {
        // An empty value and "off" both become "True"; only "False" is kept, in both keys.
        foreach (var (stored, kept) in new[] { ("", "True"), ("False", "False"), ("off", "True") })
        {
            PlayerPrefs.SetString("MusicOn", stored);
            PlayerPrefs.SetString("Musicon", stored);
            Load("Menu");
            Assert.Equal(kept, PlayerPrefs.GetString("MusicOn"));
            Level(1).pausebutt0n();
            Engine.Run(0.1f);
            Assert.Equal(kept, PlayerPrefs.GetString("Musicon"));
        }
    }

    [Fact]
    public void GunButtonsShowThatGunsPanelOnly()
    {
        Load("Menu");
        Assert.False(Shown("gun1panel") || Shown("gun2panel") || Shown("gun3panel") || Shown("gun4panel"));
        // All four gun panels start hidden, and each gun button shows only its own panel.
        Click(Find<Guninfo>("Guns").gun3);
        Assert.Equal(new[] { false, false, true, false }, new[] { Shown("gun1panel"), Shown("gun2panel"), Shown("gun3panel"), Shown("gun4panel") });
    }

    [Fact]
    public void GunSelectSavesTheM1911()
    {
        Load("Menu");
        // Gun saves the M1911 key as 1 and sets gunnumber to 2.
        Find<Gunselect>("Guns").Gun();
        Assert.Equal(1, PlayerPrefs.GetInt("M1911"));
        Assert.Equal(2, Gunselect.gunnumber);
    }

    [Fact]
    public void WeaponsFollowTheSavedOwnership()
    {
        PlayerPrefs.SetInt("M1911", 1);
        PlayerPrefs.SetInt("AK47", 1);
        Level(1);
        Engine.Run(5);
        // Gun1 reads the saved keys: the two owned weapons get haveWeapon, MP5 and Sniper do not,
        // and gunnumber becomes 3.
        Find<Haveweapon>("Player").Gun1();
        Assert.Equal(new[] { false, true, true, false }, new[] { "MP5", "M1911", "AK47", "Sniper" }.Select(w => Find<WeaponBehavior>(w).haveWeapon));
        Assert.Equal(3, Gunselect.gunnumber);
    }

    [Fact]
    public void LoadingBarLeavesTheButtonInactive()
    {
        Load("Menu");
        // The object named Button is inactive once the menu has loaded.
        Assert.False(Shown("Button"));
    }
}
