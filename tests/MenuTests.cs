using UnityEngine;
using Xunit;

public class MenuTests : World
{
    [Fact]
    public void MainMenuSoundOffAndOnMutesTheMusicAndSwapsTheButtons()
    {
        GameObject music = Make("BgSound", 0, 0, null, typeof(AudioSource));
        MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
        menu.BgSound = music;
        menu.MusicButton = Make("MusicButton");
        menu.SoundOffButton = Hidden("SoundOffButton");
        menu.ExitMenu = Hidden("ExitMenu");
        menu.loading = Hidden("Loading");
        Host.Frame();

        menu.Soundoff();
        Assert.True(music.GetComponent<AudioSource>().mute);
        Assert.True(menu.SoundOffButton.activeSelf);
        Assert.False(menu.MusicButton.activeSelf);
        Assert.True(GameManager.Instance.isMute);

        menu.SoundOn();
        Assert.False(music.GetComponent<AudioSource>().mute);
        Assert.False(menu.SoundOffButton.activeSelf);
        Assert.True(menu.MusicButton.activeSelf);
        Assert.False(GameManager.Instance.isMute);
    }
}
