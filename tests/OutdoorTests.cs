/*
 * Tests the garden, skating and bicycle tasks. Garden builds a shared task: a target arrow, a dad
 * with animator, nav agent and IK, and two planting points 3.5 units apart. The seed and watering
 * tests add their own component, then step through the dad's callbacks with host time in between.
 * The skate test checks that pitch follows speed and that the sound mutes out of range and after
 * the task. The bicycle test follows the ride from the start trigger to the shop and then the
 * orphanage.
 */
using UnityEngine;
using Xunit;

public class OutdoorTests : SceneTest
{
    GameObject dad;
    Transform[] points;
    LevelTargets targets;

    /// <summary>
    /// slot is passed on as Level's first argument; both garden tests use 10, and the task is
    /// followed by two more objects the watering test checks.
    /// </summary>
    GameObject Garden(int slot)
    {
        GameObject task = Make("GardenTask", null, false);
        targets = task.AddComponent<LevelTargets>();
        targets.targets = new[] { Make("Shovel").transform };
        targets.arrow = Make("Arrow").AddComponent<DirectionalArrowController>();
        dad = Make("Dad", null, false);
        dad.AddComponent<Animator>();
        dad.AddComponent<NavMeshAgent>();
        dad.AddComponent<CharacterIK>();
        points = new[] { Make("Point0").transform, Make("Point1").transform };
        points[0].position = At(3.5f, 0, 0);
        points[1].position = At(3.5f, 0, 3.5f);
        Level(slot, task, Make("Next", null, false), Make("Last", null, false));
        return task;
    }

    [Fact]
    public void SeedsArePlantedAtEachPointThenTheTaskCompletes()
    {
        Level4_Seeds seeds = Garden(10).AddComponent<Level4_Seeds>();
        seeds.init = Make("Init");
        seeds.init.transform.position = At(5, 0, 5);
        seeds.area = Make("Area");
        seeds.arrow = Make("SeedArrow");
        seeds.dad = dad;
        seeds.points = points;
        seeds.plantingCam = Make("PlantingCam").transform;
        Begin();
        // Begin puts the player on the init point (5, 0, 5) and aims the target arrow at the
        // shovel.
        Assert.Equal(At(5, 0, 5), player.transform.position);
        Assert.Same(targets.targets[0], targets.arrow.target);

        // Planting takes the follow camera and keeps the player busy until the task ends.
        seeds.PlantSeeds();
        Assert.Same(seeds.plantingCam, follow.target);
        Assert.True(player.GetComponent<PlayerController>().isBusy);
        UnityHost.Run(0.5f);
        // Once the dad reaches a point he stops to plant. His position holds through the next half
        // second, and it is not the origin, with Plant on and Walk off.
        seeds.DadReached();
        Vector3 planted = dad.transform.position;
        UnityHost.Run(0.5f);
        Assert.Equal(planted, dad.transform.position);
        Assert.NotEqual(At(0, 0, 0), planted);
        Assert.True(dad.GetComponent<Animator>().GetBool("Plant"));
        Assert.False(dad.GetComponent<Animator>().GetBool("Walk"));
        // After the first seeding he walks on and reaches the second point within 1.5 seconds. The
        // second seeding opens the next task between 1.9 and 2.1 seconds later and frees the
        // player.
        seeds.Seedingdone();
        UnityHost.Run(1.5f);
        Assert.Equal(points[1].position, dad.transform.position);
        seeds.DadReached();
        seeds.Seedingdone();
        UnityHost.Run(1.9f);
        Assert.False(quest.tasks[1].activeSelf);
        UnityHost.Run(0.2f);
        Assert.True(quest.tasks[1].activeSelf);
        Assert.False(player.GetComponent<PlayerController>().isBusy);
    }

    [Fact]
    public void WateringPlaysTheLoopedSoundAndCountsOnce()
    {
        GameObject task = Garden(10);
        Make("CameraFollow");
        Level4_Watering water = task.AddComponent<Level4_Watering>();
        water.init = Make("Init").transform;
        water.init.position = At(5, 0, 5);
        water.area = Make("Area");
        water.arrow = Make("WaterArrow");
        water.waterCam = Make("WaterCam", null, false);
        water.dad = dad;
        water.points = points;
        // Read before Begin so the test checks a rise of one, whatever the starting count.
        int watered = UserPrefs.watered;
        Begin();
        Assert.Equal(At(5, 0, 5), player.transform.position);

        // Watering turns on the water camera; after the dad reaches a point his IK is on and the
        // leak clip plays looped, and WateringDone stops both.
        water.WateringCan();
        Assert.True(water.waterCam.activeSelf);
        UnityHost.Run(1.1f);
        water.DadReached();
        Assert.True(dad.GetComponent<CharacterIK>().isActiveIK);
        Assert.True(sound.Source.isPlaying);
        Assert.True(sound.Source.loop);
        Assert.Same(sound.waterLeak, sound.Source.clip);
        water.WateringDone();
        Assert.False(sound.Source.isPlaying);
        Assert.False(dad.GetComponent<CharacterIK>().isActiveIK);
        UnityHost.Run(1.1f);
        water.DadReached();
        // WateringDone is sent twice on the last point, yet only the next task opens, not the one
        // after, and the count rises by one; the player ends back on the init point.
        water.WateringDone();
        water.WateringDone();
        UnityHost.Run(2.1f);
        Assert.True(quest.tasks[1].activeSelf);
        Assert.False(quest.tasks[2].activeSelf);
        Assert.Equal(watered + 1, UserPrefs.watered);
        Assert.Equal(At(5, 0, 5), player.transform.position);
    }

    [Fact]
    public void SkateSoundFollowsTheSpeed()
    {
        GameObject board = Make("Skateboard", null, false);
        Rigidbody body = board.AddComponent<Rigidbody>();
        AudioSource audio = board.AddComponent<AudioSource>();
        SkateSound skate = board.AddComponent<SkateSound>();
        // Speed 1 is below minSpeed 2, so the sound mutes. Speed 6 lies halfway between 2 and 10,
        // giving a pitch halfway between 1 and 2, which is 1.5.
        skate.minSpeed = 2;
        skate.maxSpeed = 10;
        skate.minPitch = 1;
        skate.maxPitch = 2;
        Level(9, board);
        Begin();
        body.velocity = At(0, 0, 1);
        UnityHost.Frame(0.02f);
        Assert.True(audio.mute);
        body.velocity = At(0, 0, 6);
        UnityHost.Frame(0.02f);
        Assert.Equal(1.5f, audio.pitch, 3);
        Assert.False(audio.mute);

        // Completing the task mutes the board even though its speed is unchanged.
        quest.TaskComplete();
        UnityHost.Frame(0.02f);
        Assert.True(audio.mute);
    }

    [Fact]
    public void BicycleRideToTheShopAndTheOrphanage()
    {
        // Each destination carries a child named Marker; the start point's marker is expected to
        // hide once the start trigger is crossed.
        GameObject bikes = Make("Bikes", null, false);
        Make("Marker", bikes);
        GameObject bike = Make("Bike", bikes);
        BicycleLevel ride = bike.AddComponent<BicycleLevel>();
        ride.camFollow = Make("BikeCam", bike).transform;
        GameObject startPos = Make("GameStartPos");
        Make("Marker", startPos);
        Collider start = startPos.AddComponent<BoxCollider>();
        Make("MenuBar").tag = "MenuBar";
        Make("Hud", GameObject.Find("MenuBar"));

        GameObject shop = Make("Shop", null, false);
        Make("Marker", shop);
        Level14_GoToShop toShop = shop.AddComponent<Level14_GoToShop>();
        toShop.playerBike = bike.transform;
        toShop.playerRespawnPos = Make("Respawn").transform;
        toShop.playerRespawnPos.position = At(10, 0, 4);
        GameObject orphanage = Make("Orphanage", null, false);
        Make("Marker", orphanage);
        Level14_GoToOrphanage toOrphanage = orphanage.AddComponent<Level14_GoToOrphanage>();
        toOrphanage.male = Make("Male").AddComponent<Animator>();
        toOrphanage.girl = Make("Girl").AddComponent<Animator>();
        toOrphanage.gift = Make("Gift");
        Level(14, bikes, shop, orphanage);
        Begin();
        // At begin the player is hidden and parented to the bike, the camera follows the bike's
        // follow point and ride.hud is hidden.
        Assert.False(player.activeSelf);
        Assert.Same(bike.transform, player.transform.parent);
        Assert.Same(ride.camFollow, follow.target);
        Assert.False(ride.hud.activeSelf);

        // Crossing the start trigger opens the shop target and hides its marker; crossing it again
        // does not skip ahead to the orphanage.
        bike.SendMessage("OnTriggerEnter", start);
        Assert.True(shop.activeSelf);
        Assert.False(startPos.transform.GetChild(0).gameObject.activeSelf);
        bike.SendMessage("OnTriggerEnter", start);
        Assert.False(orphanage.activeSelf);

        // Reaching the shop puts the player back on foot at the respawn point, unparented, with
        // the player's own camera target and the HUD shown, and opens the orphanage.
        Enter(shop);
        Assert.True(player.activeSelf);
        Assert.Null(player.transform.parent);
        Assert.Equal(At(10, 0, 4), player.transform.position);
        Assert.Same(player.GetComponent<PlayerController>().CamFollow, follow.target);
        Assert.True(ride.hud.activeSelf);
        Assert.True(orphanage.activeSelf);

        // About two seconds later the gift hangs from the player's right hand with holdBag set.
        // Reaching the orphanage then makes both figures clap and completes the mission.
        UnityHost.Run(2.1f);
        Assert.Same(player.GetComponent<HandPosition>().RightHand, toOrphanage.gift.transform.parent);
        Assert.True(player.GetComponent<Animator>().GetBool("holdBag"));
        Enter(orphanage);
        Assert.True(toOrphanage.male.GetBool("Clap"));
        Assert.True(toOrphanage.girl.GetBool("Clap"));
        Assert.True(quest.isMissionCompleted);
    }
}
