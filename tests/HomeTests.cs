/*
 * Tests three home mini-games: tidying toys in order, treating a pet by dragging items onto a
 * slot, and playing a tune on the piano. Each test builds the objects a component needs and
 * registers them with Level, then starts the scene with Begin. It calls the component's public
 * methods and advances host time, checking activation, colliders, animator flags, objective text
 * and quest completion.
 */
using UnityEngine;
using Xunit;

public class HomeTests : SceneTest
{
    [Fact]
    public void TidyRoomLightsEachToyThenTheMomClaps()
    {
        GameObject room = Make("Room", null, false);
        CleanRoom clean = room.AddComponent<CleanRoom>();
        clean.toys = new GameObject[3];
        // Each toy starts with its collider off and an inactive glow child, so any lit toy or
        // enabled collider seen later comes from the component.
        for (int i = 0; i < 3; i++)
        {
            clean.toys[i] = Make("Toy" + i);
            clean.toys[i].AddComponent<BoxCollider>().enabled = false;
            Make("glow", clean.toys[i], false);
        }
        GameObject family = Make("VirtualKidsMom");
        family.tag = "Family";
        clean.mom = Make("Mom", null, false);
        clean.mom.AddComponent<Animator>();
        clean.playerPosition = Make("PlayerPosition").transform;
        clean.playerPosition.position = At(2, 0, 3);
        Level(1, room);
        Begin();
        // Beginning the level enables the first toy's collider and shows its glow.
        Assert.True(clean.toys[0].GetComponent<BoxCollider>().enabled);
        Assert.True(clean.toys[0].transform.FindChild("glow").gameObject.activeSelf);

        // NextToy turns off the current toy's collider and glow and lights the next; after the
        // third call, no glow is left on.
        clean.NextToy();
        Assert.False(clean.toys[0].GetComponent<BoxCollider>().enabled);
        Assert.False(clean.toys[0].transform.FindChild("glow").gameObject.activeSelf);
        Assert.True(clean.toys[1].transform.FindChild("glow").gameObject.activeSelf);
        clean.NextToy();
        clean.NextToy();
        Assert.False(clean.toys[2].transform.FindChild("glow").gameObject.activeSelf);
        // Nothing has changed at 0.9 seconds after the last toy. By 1.1 seconds the Family-tagged
        // object is hidden, the mom's clapping flag is set, the player stands on PlayerPosition
        // and the mission is complete.
        UnityHost.Run(0.9f);
        Assert.False(clean.mom.activeSelf);
        UnityHost.Run(0.2f);
        Assert.False(family.activeSelf);
        Assert.True(clean.mom.GetComponent<Animator>().GetBool("clapping"));
        Assert.Equal(clean.playerPosition.position, player.transform.position);
        Assert.True(quest.isMissionCompleted);
        // The fade is still mostly opaque just after the switch and fully clear 1.1 seconds later.
        CanvasGroup fade = references.Fade.GetComponent<CanvasGroup>();
        Assert.True(fade.alpha > 0.8f);
        UnityHost.Run(1.1f);
        Assert.Equal(0, fade.alpha);
    }

    [Fact]
    public void PetTakesOintmentBandageAndFoodFromTheSlot()
    {
        GameObject pet = Make("Pet", null, false);
        Slot slot = Make("Slot", pet).AddComponent<Slot>();
        slot.ph = pet.AddComponent<PetHelp>();
        DragHandler[] items = new DragHandler[4];
        // The names are used as spelled; the assertions show Ball is refused while the other three
        // are taken.
        string[] names = { "Ball", "Oientment", "Bandage", "Food" };
        for (int i = 0; i < 4; i++)
        {
            GameObject item = Make(names[i], pet);
            item.transform.position = At(i, 1, 0);
            item.AddComponent<CanvasGroup>();
            items[i] = item.AddComponent<DragHandler>();
        }
        Level(5, pet, Make("Bandage task", null, false), Make("Food task", null, false));
        Begin();

        // The refused ball stays active, ends at its starting position, blocks raycasts again and
        // leaves the objective at its first text.
        Drag(items[0], slot);
        Assert.True(items[0].gameObject.activeSelf);
        Assert.Equal(At(0, 1, 0), items[0].transform.position);
        Assert.True(items[0].GetComponent<CanvasGroup>().blocksRaycasts);
        Assert.Equal("Go behind the grocery shop", objectives.ObjectiveText.text);

        // The ointment is taken and hidden and the objective moves on; bandage and then food
        // finish the mission.
        Drag(items[1], slot);
        Assert.False(items[1].gameObject.activeSelf);
        Assert.Equal("Help the pet by applying ointment", objectives.ObjectiveText.text);
        Drag(items[2], slot);
        Drag(items[3], slot);
        Assert.False(items[3].gameObject.activeSelf);
        Assert.True(quest.isMissionCompleted);
    }

    [Fact]
    public void PianoPlaysKeysAndStopsOnceTheTuneIsPlayed()
    {
        GameObject panel = Make("PianoPanel", null, false);
        PianoManager piano = panel.AddComponent<PianoManager>();
        piano.Source = panel.AddComponent<AudioSource>();
        piano.PianoNodes = new AudioClip[8];
        for (int i = 0; i < 8; i++) piano.PianoNodes[i] = new AudioClip();
        PlaySequence tune = Make("Piano").AddComponent<PlaySequence>();
        tune.keys = new[] { 3, 5, 3, 1 };
        // Music is off only while the level begins, and the source is still muted after the
        // setting is turned back on, so the mute is taken at begin time.
        UserPrefs.isMusic = false;
        Level(7, panel, Make("Next", null, false));
        Begin();
        UserPrefs.isMusic = true;
        Assert.True(piano.Source.mute);

        // Keys are numbered from 1: key 1 plays clip 0 and key 8 plays clip 7.
        piano.PlayPiano(1);
        piano.PlayPiano(8);
        Assert.Equal(new[] { piano.PianoNodes[0], piano.PianoNodes[7] }, piano.Source.played);
        piano.PlayPiano(3);
        piano.PlayPiano(5);
        // The 2 breaks the tune 3, 5, 3, 1, so the count is back at 0 and the next 3, 5, 3 starts
        // afresh.
        piano.PlayPiano(2);
        Assert.Equal(0, tune.played);
        piano.PlayPiano(3);
        piano.PlayPiano(5);
        piano.PlayPiano(3);
        // Before the tune is done, Back leaves the panel open; once the final 1 brings the count
        // to 4 and opens the next task, Back closes it.
        piano.BackButton();
        Assert.True(panel.activeSelf);
        piano.PlayPiano(1);
        Assert.Equal(4, tune.played);
        Assert.True(quest.tasks[1].activeSelf);
        piano.BackButton();
        Assert.False(panel.activeSelf);
    }
}
