/*
 * Checks two pieces outside the scene: LeanAudioStream reading buffers in order and after a seek,
 * and SO_Skills_List lookups loaded from SkillsList.json.
 */
using UnityEngine;
using Xunit;

// The scene's clock, objects and random generator are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AssetTests
{
    [Fact]
    public void AudioStreamReadsOnFromWhereTheLastReadOrSeekLeftIt()
    {
        LeanAudioStream stream = new LeanAudioStream(new float[] { 0f, 0.1f, 0.2f, 0.3f, 0.4f });
        float[] data = new float[2];

        stream.OnAudioRead(data);
        Assert.Equal(new[] { 0f, 0.1f }, data);
        stream.OnAudioRead(data);
        Assert.Equal(new[] { 0.2f, 0.3f }, data);
        // A seek to 1 makes the next read start at index 1 of the samples.
        stream.OnAudioSetPosition(1);
        stream.OnAudioRead(data);
        Assert.Equal(new[] { 0.1f, 0.2f }, data);
    }

    [Fact]
    public void SkillLookupsFindByIDAndColourByFamilyBand()
    {
        SO_Skills_List skills = SceneHost.Load<SO_Skills_List>("SkillsList.json");

        Assert.Equal(31, skills.GetSkillID(8));
        Assert.Equal("连击", skills.GetSkillName(31));
        Assert.Equal("连击", skills.GetSkillIcon(31).name);
        // 20 is the last ID of the color1 band and 21 the first of color2; 51 lies past every
        // band, so it gets white.
        Assert.Equal(skills.color1, skills.GetSkillColor(20));
        Assert.Equal(skills.color2, skills.GetSkillColor(21));
        Assert.Equal(skills.color4, skills.GetSkillColor(47));
        Assert.Equal(Color.white, skills.GetSkillColor(51));
        Assert.Equal("{color=#58FF71}软肋{/color}", skills.GetSkillNameAndColor(33));

        // 99 matches no entry, so the texts are empty and the icon is null.
        Assert.Equal("", skills.GetSkillName(99));
        Assert.Equal("", skills.GetSkillBrifExplain(99));
        Assert.Equal("", skills.GetSkillParaExplain(99));
        Assert.Null(skills.GetSkillIcon(99));
    }
}
