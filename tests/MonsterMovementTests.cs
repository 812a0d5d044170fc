/*
 * Checks the monster movement scripts on bare objects built without a scene. Kinds maps each name
 * to the component to add, Spawn wires a Rigidbody, an Animator and that component before the
 * object wakes, and Place makes a tagged marker to touch. Tests call Play.Empty first so the
 * engine and the static MyCnt counters start at zero. They then advance time with Engine.Run, and
 * Play.Touch sends a contact and runs one frame. Random.InitState fixes the rolls wherever turns
 * or jumps are random.
 */
using System;
using Random = UnityEngine.Random;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MonsterMovementTests
{
    /// <summary>
    /// Rabi is not here because it moves a parent transform; it has its own test below.
    /// </summary>
    static readonly Dictionary<string, Action<GameObject>> Kinds = new Dictionary<string, Action<GameObject>>
    {
        { "Chick", go => go.AddComponent<Chick>() },
        { "Chicken", go => go.AddComponent<Chicken>() },
        { "HeadDragon", go => go.AddComponent<HeadDragon>() },
        { "BigHead1", go => go.AddComponent<BigHead1>() },
        { "BigHead2", go => go.AddComponent<BigHead2>() },
        { "BigHead3", go => go.AddComponent<BigHead3>() },
    };

    static GameObject Spawn(string kind, float y)
    {
        // Play.Make runs the wiring inside Engine.Build, so the components exist before the
        // monster script wakes.
        return Play.Make(kind, new Vector3(0, y, 0), go =>
        {
            go.AddComponent<Rigidbody>();
            go.AddComponent<Animator>();
            Kinds[kind](go);
        });
    }

    static GameObject Place(string tag)
    {
        return new GameObject(tag) { tag = tag };
    }

    [Fact]
    public void GroundSpawnsWalkForwardHigherOnesStandAndTheCountsFollowEnabling()
    {
        Play.Empty();
        foreach (string kind in Kinds.Keys)
        {
            // A spawn at y 0 walks at once, while one at y 5 stands until it touches a Way.
            GameObject walker = Spawn(kind, 0), stander = Spawn(kind, 5);
            Engine.Run(1);
            // Chicken moves 15 units per second and the others 8, so after 1 s a walker sits at z
            // = -speed.
            float speed = kind == "Chicken" ? 15 : 8;
            Assert.Equal(-speed, walker.transform.position.z, 1);
            Assert.Equal(new Vector3(0, 5, 0), stander.transform.position);
            Play.Touch(stander, Place("Way"));
            float x = stander.transform.position.x;
            Engine.Run(0.5f);
            // After a Way turn the stander moves along x at the same speed: 0.5 s gives 4 units,
            // or 7.5 for Chicken.
            Assert.Equal(speed * 0.5f, Math.Abs(stander.transform.position.x - x), 1);
        }
        // Each kind spawned two objects. The BigHead1 and BigHead2 counters are not checked here.
        Assert.Equal((2, 2, 2, 2), (Chick.MyCnt, Chicken.MyCnt, HeadDragon.MyCnt, BigHead3.MyCnt));
        // Disabling one instance takes its kind's counter from 2 to 1.
        Engine.Objects().First(g => g.name == "Chick").SetActive(false);
        Engine.Objects().First(g => g.name == "BigHead3").SetActive(false);
        Assert.Equal((1, 1), (Chick.MyCnt, BigHead3.MyCnt));
    }

    [Fact]
    public void WayTurnsWallReversesErrPinsAndTheTurnLoopRerolls()
    {
        Play.Empty();
        Random.InitState(3);
        foreach (string kind in Kinds.Keys)
        {
            GameObject pinned = Spawn(kind, 0);
            // The monster is placed at z -4; an Err contact moves it to z -1 and turns it to face
            // along x.
            pinned.transform.position = new Vector3(0, 0, -4);
            Play.Touch(pinned, Place("Err"));
            Assert.Equal(-1f, pinned.transform.position.z);
            Assert.Equal(1f, Math.Abs(pinned.transform.forward.x), 3);

            GameObject walker = Spawn(kind, 0);
            Play.Touch(walker, Place("Way"));
            float heading = walker.transform.forward.x;
            Assert.Equal(1f, Math.Abs(heading), 3);
            // A Wall contact flips the heading the Way contact chose.
            Play.Touch(walker, Place("Wall"));
            Assert.Equal(-heading, walker.transform.forward.x, 3);

            // Over ten seconds with seed 3, every kind except Chicken shows both x headings, while
            // Chicken keeps one.
            HashSet<int> headings = new HashSet<int>();
            for (int i = 0; i < 10; i++)
            {
                Engine.Run(1);
                headings.Add((int)Math.Round(walker.transform.forward.x));
            }
            Assert.Equal(kind == "Chicken" ? 1 : 2, headings.Count);
        }
    }

    [Fact]
    public void BigHeadsRunAtTwiceTheSpeedAndJumpPerFloorContact()
    {
        Play.Empty();
        GameObject runner = Spawn("BigHead1", 0);
        // With the Run flag, BigHead1 covers 16 units in 1 s, twice the walking 8.
        runner.GetComponent<Animator>().SetBool("Run", true);
        Engine.Run(1);
        Assert.Equal(-16f, runner.transform.position.z, 1);

        Random.InitState(5);
        foreach (string kind in new[] { "BigHead2", "BigHead3" })
        {
            GameObject jumper = Spawn(kind, 5);
            Play.Touch(jumper, Place("Way"));
            // Ten seconds without a Floor contact apply no upward force.
            Engine.Run(10);
            Assert.Equal(0f, jumper.GetComponent<Rigidbody>().force.y);
            Play.Touch(jumper, Place("Floor"));
            Engine.Run(20);
            // After one Floor contact and 20 s, BigHead2 has 1700 upward force and BigHead3 twice
            // that.
            Assert.Equal(kind == "BigHead2" ? 1700f : 3400f, jumper.GetComponent<Rigidbody>().force.y);
        }
    }

    [Fact]
    public void RabiMovesItsParentTurnsOnceAtAWayThenStands()
    {
        Play.Empty();
        Rabi rabi = null;
        // Rabi sits on a child body and moves the transform given as ParTrans, so the parent is
        // what travels.
        GameObject parent = Play.Make("Rabi", new Vector3(0, 0, 0), go =>
        {
            go.AddComponent<Animator>();
            GameObject body = new GameObject("RabiBody");
            body.transform.SetParent(go.transform, false);
            rabi = body.AddComponent<Rabi>();
            rabi.ParTrans = go.transform;
        });
        Assert.Equal(1, Rabi.MyCnt);
        Engine.Run(1);
        Assert.Equal(-15f, parent.transform.position.z, 1);

        // The Way contact turns the parent to face along x and sets Jump on the parent's Animator.
        // After that the parent holds still for 3 s.
        Play.Touch(rabi.gameObject, Place("Way"));
        Assert.Equal(1f, Math.Abs(parent.transform.forward.x), 3);
        Assert.True(parent.GetComponent<Animator>().GetBool("Jump"));
        Vector3 pos = parent.transform.position;
        Engine.Run(3);
        Assert.Equal(pos, parent.transform.position);

        // Disabling the parent also disables the child, taking the counter to 0.
        parent.SetActive(false);
        Assert.Equal(0, Rabi.MyCnt);
    }
}
