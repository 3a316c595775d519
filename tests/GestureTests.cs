/*
 * Plays level 5 and feeds finger strokes through Example.Draw, running one frame per point. After
 * each stroke the tests check what it produced: soldiers counted in RoleModel's own role lists, or
 * active effects under SkillView's vortex and meteorite boxes. Draw also records the gesture icon
 * on GameUiView after each frame, so a test sees both the recognised shape and the release. Ink in
 * TouchModel is checked after every stroke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Strokes drawn in a level (past the tutorial) through TouchView place soldiers and cast skills.</summary>
public class GestureTests : IDisposable
{
    readonly int boss;

    /// <summary>
    /// xUnit builds a new instance for each test, so the boss in use is saved before every test.
    /// </summary>
    public GestureTests()
    {
        Game.Boot();
        boss = GameData.Instance.PlayerData.Use_boss_id;
    }

    /// <summary>Puts back the boss in use, which the arc test sets.</summary>
    public void Dispose() => GameData.Instance.PlayerData.Use_boss_id = boss;

    /// <summary>
    /// Five points 100 apart along one height, the row stroke that places bowmen.
    /// </summary>
    static readonly (float, float)[] Horizontal = { (175, 667), (275, 667), (375, 667), (475, 667), (575, 667) };

    /// <summary>
    /// Each kind with the index into GameUiView.pauseArr of the icon expected on the frame before
    /// release. The strokes are a horizontal and a vertical line, an arc, a V, a closed circle and
    /// an outward spiral.
    /// </summary>
    static readonly (string what, int icon, (float, float)[] stroke)[] Shapes =
    {
        ("bowman", 0, Horizontal),
        ("infantry", 1, new (float, float)[] { (375, 867), (375, 767), (375, 667), (375, 567), (375, 467) }),
        ("ultraman", 4, new (float, float)[] { (225, 600), (236, 657), (269, 706), (318, 739), (375, 750), (432, 739), (481, 706), (514, 657), (525, 600) }),
        ("capsule", 5, new (float, float)[] { (275, 800), (300, 763), (325, 725), (350, 688), (375, 650), (400, 688), (425, 725), (450, 763), (475, 800) }),
        ("meteorite", 3, new (float, float)[] { (375, 817), (300, 797), (245, 742), (225, 667), (245, 592), (300, 537), (375, 517), (450, 537), (505, 592), (525, 667), (505, 742), (450, 797), (375, 817) }),
        ("vortex", 2, new (float, float)[] { (395, 667), (398, 680), (392, 696), (375, 707), (352, 707), (329, 694), (315, 667), (317, 634), (338, 603), (375, 587), (418, 592), (456, 620), (475, 667), (467, 720), (432, 765), (375, 787), (312, 777), (260, 734), (235, 667), (248, 594), (298, 534), (375, 507), (458, 523), (525, 580), (555, 667) }),
    };

    static TouchModel Ink => TouchModel.Instance;

    /// <summary>Level 5 started from the main screen and played past its countdown.</summary>
    static void Play()
    {
        Game.Home();
        // Guide id 0 is what LevelTests reads once the tutorial has ended; it is set here before
        // the level starts.
        GuideController.Instance.showGuide(0);
        GameData.Instance.PlayerData.Level = 5;
        Game.Call("game/GameUiView", "StartClick");
        // Status 3 is reached once the three-second countdown is over; 6 seconds of game time
        // allow for it.
        Game.RunUntil(() => GameModel.Instance.Game_status == 3, 6);
    }

    /// <summary>
    /// A kind with no list yet counts as 0.
    /// </summary>
    static int Placed(string kind) => RoleModel.Instance.Self_role_list.TryGetValue(kind, out var l) ? l.Count : 0;

    /// <summary>
    /// Skills place no roles, so a cast counts the active children of the vortex or meteorite box;
    /// any other name reads the meteorite box.
    /// </summary>
    static int Cast(string skill)
    {
        var view = Game.Find("game/SkillView").GetComponent<SkillView>();
        var box = skill == "vortex" ? view.vortexBox : view.meteoriteBox;
        return box.transform.Cast<Transform>().Count(t => t.gameObject.activeSelf);
    }

    static int Count(string what) => what == "meteorite" || what == "vortex" ? Cast(what) : Placed(what);

    /// <summary>Draws the stroke, giving the gesture icon after each frame (the last one after the release).</summary>
    static List<int> Draw((float x, float y)[] stroke)
    {
        var ui = Game.Find("game/GameUiView").GetComponent<GameUiView>();
        var icons = new List<int>();
        foreach (var _ in Example.Draw(stroke.Select(p => new Vector3(p.x, p.y)).ToList()))
        {
            Engine.Frame();
            // IndexOf gives -1 for a sprite not in pauseArr; after release the tests expect index
            // 6.
            icons.Add(Array.IndexOf(ui.pauseArr, ui.pause_image.sprite));
        }
        Engine.Frame();
        return icons;
    }

    [Fact]
    public void EachShapePlacesOrCastsItsOwnThingAndSpendsInk()
    {
        // The arc places the deployed boss's role, so BossId_arr[2] is deployed for the whole
        // loop; Dispose puts the saved boss back.
        GameData.Instance.PlayerData.Use_boss_id = GameData.Instance.BossId_arr[2];
        foreach (var (what, icon, stroke) in Shapes)
        {
            // Each shape starts a fresh level, so nothing from the previous stroke is counted.
            Play();
            int skills = EndlessModel.Instance.Use_skill_count;
            var icons = Draw(stroke);
            Assert.True(Count(what) > 0, what);
            // The shape's own count equals the total over all kinds, so nothing else appeared.
            Assert.Equal(Count(what), Shapes.Sum(s => Count(s.what)));
            // Use_skill_count goes up by exactly one for the two skill shapes and stays put for
            // soldiers.
            Assert.Equal(what == "meteorite" || what == "vortex" ? skills + 1 : skills, EndlessModel.Instance.Use_skill_count);
            Assert.Equal(icon, icons[^2]);
            Assert.Equal(6, icons[^1]);
            Assert.True(Ink.Draw_length < Ink.Max_amout, what);
            // The label shows the ink as a rounded percentage: Draw_length 63.4 of Max_amout 100
            // reads "63%".
            Assert.Equal(Mathf.Round(Ink.Draw_length / Ink.Max_amout * 100) + "%", Game.Text("game/TouchView/ink_prog_lab"));
        }
    }

    [Fact]
    public void AStrokePlacesItsRowAtTheUnitSpacing()
    {
        Play();
        // Freezes time so the bowmen stay where they were placed while the spacing is measured.
        Time.timeScale = 0; // the soldiers hold still where they were placed
        Draw(Horizontal);
        Time.timeScale = 1;
        var bowmen = RoleModel.Instance.Self_role_list["bowman"];
        var placed = Enumerable.Range(0, bowmen.Count).Select(i => bowmen[i].transform.position).ToList();
        float front = placed.Max(p => p.z);
        // Keeps only the front row, within 0.5 of the largest z, sorted by x.
        var row = placed.Where(p => p.z > front - 0.5f).Select(p => p.x).OrderBy(x => x).ToList();
        Assert.True(row.Count > 2);
        // Zip pairs each x with the one before it, so every gap must equal bowman's Role_del_dis
        // within 0.01.
        Assert.All(row.Skip(1).Zip(row), g => Assert.Equal(RoleModel.Instance.Role_del_dis["bowman"], g.First - g.Second, 0.01f));
    }

    [Fact]
    public void AStrokeShorterThan20DoesNothing()
    {
        Play();
        // These points span 15 units along x, under 20.
        Draw(new (float, float)[] { (375, 667), (385, 667), (390, 667) });
        Assert.Equal(0, Shapes.Sum(s => Count(s.what)));
    }

    [Fact]
    public void WithNoInkLeftAStrokeDoesNothingUntilTheInkRefills()
    {
        Play();
        Ink.Draw_length = 0;
        var icons = Draw(Horizontal);
        Assert.Equal(0, Shapes.Sum(s => Count(s.what)));
        // With no ink the icon never changes during the stroke.
        Assert.Single(icons.Distinct());
        float left = Ink.Draw_length;
        Engine.Run(1.1f);
        // One Up_amout refill falls within 1.1 seconds of game time.
        Assert.Equal(left + Ink.Up_amout, Ink.Draw_length, 3);
    }
}
