using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts share static state (Kernel, the loaded scene), so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class IntroTests
{
    [Fact]
    public void PlayStartsTheMusicAndAdsThenOpensSelection()
    {
        SceneManager.LoadScene("Intro");
        AudioSource rhyme = GameObject.Find("RhymeObject").GetComponent<AudioSource>();
        Assert.True(rhyme.isPlaying && rhyme.loop);
        Assert.Equal(0.25f, rhyme.volume);

        GameObject.Find("Play").GetComponent<Button>().onClick.Invoke();
        Time.Frame(1f);

        Assert.Equal("Selection", SceneManager.GetActiveScene().name);
        Assert.Contains(rhyme.gameObject, SceneManager.GetActiveScene().GetRootGameObjects());
        Assert.True(rhyme.isPlaying);
        Assert.Same(RewardBasedVideoAd.Instance, Kernel.rewardBasedVideo);
        Assert.True(Kernel.rewardBasedVideo.IsLoaded());
    }
}
