/*
 * Builds small scenes for menus, pausing, teleports, scene-changing triggers, loss conditions,
 * settings sliders, music and a chest, then advances them with Host.Step or Host.Run and checks
 * the active scene or object state. A scene load asked for by a script shows in Active only after
 * the next step, so most calls are followed by a step before their assert.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WorldTests : SceneTest
{
    static Scene Active => SceneManager.GetActiveScene();

    [Fact]
    public void MenusLoadTheirScenesAndQuit()
    {
        GameObject menu = Make("menu", 0, 0, typeof(MainMenu), typeof(MenuPrincip), typeof(Continuar));
        MainMenu main = menu.GetComponent<MainMenu>();
        MenuPrincip princip = menu.GetComponent<MenuPrincip>();
        Continuar continuar = menu.GetComponent<Continuar>();
        princip.cambioesc = 3;
        continuar.scene = 4;
        continuar.menu = "menu";
        main.JugarVideoJuego();
        Assert.Equal(0, Active.buildIndex);
        Host.Step();
        Assert.Equal(1, Active.buildIndex);
        princip.cambio();
        Host.Step();
        Assert.Equal(3, Active.buildIndex);
        princip.PlayGame();
        Host.Step();
        // From scene 3, PlayGame on MenuPrincip goes back to build index 1, the same index the
        // main menu loads.
        Assert.Equal(1, Active.buildIndex);
        continuar.Menu();
        Host.Step();
        Assert.Equal("menu", Active.name);
        continuar.PlayGame();
        Host.Step();
        Assert.Equal(4, Active.buildIndex);
        main.QuitarJuego();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void PauseKeyChosenInTheInspectorPausesAndResumesAndEscapeDoesNothing()
    {
        GameObject menu = Make("menu", 0, 0);
        Pausa pausa = Make("pausa", 0, 0, typeof(Pausa)).GetComponent<Pausa>();
        pausa.pauseMenu = menu;
        pausa.pauseKey = KeyCode.P;
        // The first step lets Pausa start, and it hides the menu, which Make created active.
        Host.Step();
        Assert.False(menu.activeSelf);
        // Escape is not the pause key chosen here, so it must leave the game running.
        Input.Press(KeyCode.Escape);
        Host.Step();
        Assert.False(Pausa.isPaused);
        Input.Press(KeyCode.P);
        Host.Step();
        // Pausing shows the menu and stops time with timeScale 0; the second press below undoes
        // all three.
        Assert.True(Pausa.isPaused && menu.activeSelf && Time.timeScale == 0);
        Input.Press(KeyCode.P);
        Host.Step();
        Assert.False(Pausa.isPaused || menu.activeSelf || Time.timeScale == 0);
    }

    [Fact]
    public void Tp2MovesThePlayerToItsPortalAndTp1GivesItsDestination()
    {
        GameObject player = Make("Player", 0, 0, typeof(Collider2D));
        GameObject portal = Make("portal", 7, 8);
        Trigger(Make("tp2", 3, 0, typeof(Collider2D), typeof(TP2))).GetComponent<TP2>().portal = portal.transform;
        TP1 tp1 = Make("tp1", 0, 0, typeof(TP1)).GetComponent<TP1>().Set("destination", portal.transform);
        Host.Step();
        // The first step sees the player away from the trigger at 3,0; moving it to 2.5 brings it
        // in, and TP2 then sets its position to the portal's 7,8.
        player.transform.position = new Vector3(2.5f, 0);
        Host.Step();
        Assert.Equal(new Vector3(7, 8), player.transform.position);
        Assert.Same(portal.transform, tp1.GetDestination());
    }

    [Fact]
    public void CambioescaleraAndEscenasLoadTheirSceneWhenThePlayerEntersAndNotForOthers()
    {
        Trigger(Make("stairs", 0, 0, typeof(Collider2D), typeof(cambioescalera))).GetComponent<cambioescalera>().sceneToLoad = 4;
        Trigger(Make("door", 5, 0, typeof(Collider2D), typeof(escenas))).GetComponent<escenas>().escena = "nivel2";
        // The enemy starts on the stairs at 0,0 and is then moved onto the door at 5,0, so both
        // triggers meet a non-player and scene 0 must stay active.
        GameObject other = Make("enemigo", 0, 0, typeof(Collider2D));
        Host.Step();
        other.transform.position = new Vector3(5, 0);
        Host.Step();
        Assert.Equal(0, Active.buildIndex);
        Make("Player", 5, 0, typeof(Collider2D));
        Host.Step();
        Assert.Equal("nivel2", Active.name);
        // A new stairs trigger and player are built for the second check, this time with the
        // player placed on the stairs.
        Trigger(Make("stairs", 0, 0, typeof(Collider2D), typeof(cambioescalera))).GetComponent<cambioescalera>().sceneToLoad = 4;
        Make("Player", 0, 0, typeof(Collider2D));
        Host.Step();
        Assert.Equal(4, Active.buildIndex);
    }

    [Fact]
    public void PlayerDeathAndPerderLoadTheirScenesOnceTheirConditionHolds()
    {
        Player player = MakePlayer(0, 0);
        PlayerDeath death = Make("death", 0, 0, typeof(PlayerDeath)).GetComponent<PlayerDeath>();
        death.gameOverScene = 2;
        death.playerHealth = player;
        Host.Step();
        Assert.Equal(0, Active.buildIndex);
        // Health 0 is the condition PlayerDeath waits for; while vida is 100 the scene stays 0.
        player.vida = 0;
        Host.Step();
        Assert.Equal(2, Active.buildIndex);

        // The loop covers both ways the watched object can go: first deactivated, loading 5, then
        // destroyed, loading 6.
        foreach (bool destroy in new[] { false, true })
        {
            GameObject watched = Make("boss", 0, 0);
            perder lose = Make("perder", 0, 0, typeof(perder)).GetComponent<perder>();
            lose.escena = destroy ? 6 : 5;
            lose.objectToCheck = watched;
            Host.Step();
            // Before the object goes, the active scene is still the previous load: 2 on the first
            // pass, 5 on the second.
            Assert.Equal(2 + (destroy ? 3 : 0), Active.buildIndex);
            if (destroy)
            {
                Object.Destroy(watched);
            }
            else
            {
                watched.SetActive(false);
            }
            Host.Step();
            Host.Step();
            Assert.Equal(lose.escena, Active.buildIndex);
        }
    }

    [Fact]
    public void VolumeAndBrightnessSlidersStartAtTheirSettingAndSetIt()
    {
        var mixer = new AudioMixer();
        mixer.SetFloat("MasterVolume", -20);
        var material = new Material();
        material.SetFloat("_Brightness", 0.3f);
        GameObject ui = Make("ui", 0, 0, typeof(VolumenScript), typeof(BrightnessController));
        Slider volume = Make("volume", 0, 0, typeof(Slider)).GetComponent<Slider>();
        Slider brightness = Make("brightness", 0, 0, typeof(Slider)).GetComponent<Slider>();
        ui.GetComponent<VolumenScript>().audioMixer = mixer;
        ui.GetComponent<VolumenScript>().volumeSlider = volume;
        ui.GetComponent<BrightnessController>().brightnessSlider = brightness;
        ui.GetComponent<BrightnessController>().material = material;
        Host.Step();
        // The mixer holds -20 dB and the slider shows linear gain, 10^(-20/20) = 0.1.
        Assert.Equal(0.1f, volume.value, 4);
        Assert.Equal(0.3f, brightness.value);
        volume.value = 0.5f;
        brightness.value = 0.8f;
        mixer.GetFloat("MasterVolume", out float decibels);
        // 0.5 is stored as 20·log10(0.5), about -6.02 dB.
        Assert.Equal(20 * Mathf.Log10(0.5f), decibels, 4);
        volume.value = 0;
        mixer.GetFloat("MasterVolume", out decibels);
        // Zero, whose logarithm would be negative infinity, is stored as -80 dB instead.
        Assert.Equal(-80f, decibels, 4);
        Assert.Equal(0.8f, material.GetFloat("_Brightness"));
    }

    [Fact]
    public void AudioManagerPlaysItsMusicAtStart()
    {
        GameObject go = Make("music", 0, 0, typeof(AudioSource), typeof(AudioManager));
        var clip = new AudioClip();
        go.GetComponent<AudioManager>().Set("musicSource", go.GetComponent<AudioSource>()).musica = clip;
        Host.Step();
        Assert.Same(clip, go.GetComponent<AudioSource>().clip);
        Assert.True(go.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ChestDropsOneCopyAtItsPlaceAfterDropDelay()
    {
        chest box = Make("chest", 2, 3, typeof(chest)).GetComponent<chest>();
        box.dropObject = Host.Prefab(Make("drop", 0, 0));
        box.dropDelay = 1;
        // Running 0.98, short of the one-second dropDelay, must drop nothing; running 1 more must
        // drop exactly one copy, placed at the chest's 2,3 rather than the prefab's 0,0.
        Host.Run(0.98f);
        Assert.Equal(0, Count("drop"));
        Host.Run(1f);
        Assert.Equal(1, Count("drop"));
        Assert.Equal(new Vector3(2, 3), GameObject.FindWithTag("drop").transform.position);
    }
}
