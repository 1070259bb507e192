/*
 * Each test builds a new Room, whose constructor resets the engine's scene, then drives it with
 * the same typed commands the console takes and checks the room's public fields. The tests count
 * time in frames of 0.02 seconds. The movement figures expect 0.08 units a frame at speed 4, so "w
 * 1" leaves the player at z = 4, one unit from the object at (0, 0, 5).
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of shared/JOBS.md, through the example's room and frames; they share the
/// engine's scene, so they run one at a time in this one class.
/// </summary>
public class JobTests
{
    /// <summary>
    /// The screen that Run returns is ignored. A command that gets Usage changes nothing.
    /// </summary>
    private static Room Play(params string[] commands)
    {
        var room = new Room();
        foreach (var command in commands)
        {
            room.Run(command);
        }
        return room;
    }

    [Fact]
    public void IntroHidesAfterEightSeconds()
    {
        // After 395 frames (7.90 s) the intro is still shown. After 10 more frames (8.10 s) it
        // must be hidden.
        var room = Play("wait 7.9");
        Assert.True(room.intro.activeInHierarchy);
        room.Run("wait 0.2");
        Assert.False(room.intro.activeInHierarchy);
    }

    [Fact]
    public void WalkTurnsSmoothlyAndMovesAtSpeed()
    {
        // This runs one frame only. A heading strictly between 1 and 89 means the player has
        // turned partway, not snapped to 90.
        var room = Play("d 0.02");
        Assert.InRange(room.player.transform.eulerAngles.y, 1, 89);
        room.Run("d 1");
        room.Run("wait 1");
        // One frame plus 50 frames at 0.08 units gives 4.08. The wait adds no distance because the
        // input was released, but the heading settles at 90.
        Assert.Equal(4.08f, room.player.transform.position.x, 3);
        Assert.Equal(90, room.player.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void NearObjectIsOutlinedAndPromptShows()
    {
        // FridgeDoor is at (0, 0, 5) and the player at (0, 0, 4), one unit apart. "s 1" then walks
        // back to the origin, five units away.
        var room = Play("w 1");
        Assert.Same(room.outline, room.objects[0].GetComponent<MeshRenderer>().materials[1]);
        Assert.True(room.prompt.activeInHierarchy);
        room.Run("s 1");
        Assert.Same(room.noOutline, room.objects[0].GetComponent<MeshRenderer>().materials[1]);
        Assert.False(room.prompt.activeInHierarchy);
    }

    [Fact]
    public void ReadsTheClueOfTheNearObjectUntilWalkingAway()
    {
        // "d 2" puts the player at x = 8, in line with the Clipboard at (8, 0, 5), and "w 1"
        // brings it within one unit.
        var room = Play("d 2", "w 1", "e");
        Assert.True(room.dialogueBox.activeInHierarchy);
        Assert.StartsWith("A file on the creature", room.dialogueText.text);
        room.Run("s 1");
        Assert.False(room.dialogueBox.activeInHierarchy);
    }

    [Fact]
    public void EFarFromEveryObjectOpensNothing()
    {
        // From the origin, the nearest object is five units away.
        var room = Play("wait 2", "e");
        Assert.False(room.dialogueBox.activeInHierarchy);
        Assert.False(room.fridgePanel.activeInHierarchy);
    }

    [Fact]
    public void FridgeOpensWithCursorAndClosesWhenWalkingAway()
    {
        // "w 1" takes 50 frames and the wait adds 5, so E lands on frame 56. That is after the
        // first-second panel setup checked in the next test.
        var room = Play("w 1", "wait 0.1", "e");
        Assert.True(room.FridgeShown);
        Assert.True(Cursor.visible);
        room.Run("s 1");
        Assert.False(room.fridgePanel.activeInHierarchy);
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void FridgePanelIsUnseenForTheFirstSecondThenHiddenAndUsable()
    {
        // The first check is at 45 frames, the second at 55.
        var room = Play("wait 0.9");
        var canvasGroup = room.fridgePanel.GetComponent<CanvasGroup>();
        Assert.True(room.fridgePanel.activeInHierarchy);
        Assert.Equal(0, canvasGroup.alpha);
        Assert.False(canvasGroup.blocksRaycasts);
        room.Run("wait 0.2");
        Assert.False(room.fridgePanel.activeInHierarchy);
        Assert.Equal(1, canvasGroup.alpha);
        Assert.True(canvasGroup.blocksRaycasts);
    }

    [Fact]
    public void OnlyIngredientsFourToSixAreCorrect()
    {
        var room = Play("w 1", "wait 0.1", "e", "toggle 4", "toggle 5", "toggle 6", "toggle 1", "confirm");
        Assert.StartsWith("Wrong", room.resultText.text);
        room.Run("toggle 1");
        room.Run("confirm");
        Assert.StartsWith("Correct!", room.resultText.text);

        // The tag search finds the toggles in another order than their names.
        room = Play();
        for (int i = 0; i < room.toggles.Length; i++)
        {
            // Reverses the names before any frame runs: toggles[0] becomes Ingredient 06, so
            // toggles 1 to 3 carry names 06, 05 and 04.
            room.toggles[i].gameObject.name = "Ingredient 0" + (6 - i);
        }
        foreach (var command in new[] { "w 1", "wait 0.1", "e", "toggle 1", "toggle 2", "toggle 3", "confirm" })
        {
            room.Run(command);
        }
        Assert.StartsWith("Correct!", room.resultText.text);
    }
}
