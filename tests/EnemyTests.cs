/*
 * Scene tests for the enemy scripts, their spawners, the hazards and the enemy bullets. Each test
 * builds objects with Make, passes named values through Set, advances time with Host.Run or one
 * frame with Host.Step, then checks positions, counts, health, animator parameters and which
 * objects are gone. Templates go through Host.Prefab, which takes them out of the scene, and a
 * destroyed object is tested by comparing it with null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EnemyTests : SceneTest
{
    [Fact]
    public void EnemySpawnerKeepsToMaxEnemiesAndGanarLoadsItsSceneOnceAllAreKilled()
    {
        Make("ganar", 0, 0, typeof(ganar)).GetComponent<ganar>().escena = 3;
        GameObject prefab = Host.Prefab(Make("enemigo", 0, 0, typeof(Collider2D), typeof(enemigo)));
        EnemySpawner spawner = Make("spawner", 0, 0, typeof(EnemySpawner)).GetComponent<EnemySpawner>()
            .Set("enemyPreFab", prefab).Set("minSpawn", 1f).Set("maxSpawn", 1.5f);
        spawner.maxEnemies = 2;
        // With spawn delays from 1 to 1.5 s, 0.98 s is before the earliest spawn and 1.58 s after
        // the latest, so one enemy is expected; maxEnemies then caps the count at 2.
        Host.Run(0.98f);
        Assert.Equal(0, spawner.currentEnemies);
        Host.Run(0.6f);
        Assert.Equal(1, spawner.currentEnemies);
        Host.Run(4f);
        Assert.Equal(2, spawner.currentEnemies);
        Assert.Equal(2, Count("enemigo"));
        foreach (enemigo enemy in Host.objects.Select(go => go.GetComponent<enemigo>()).Where(e => e != null).ToList())
        {
            enemy.TomarDaño(enemy.vida);
        }
        // currentEnemies is expected to stay 2 after both deaths; ganar's load of scene 3 is
        // checked 1.1 s after the kills, since the SceneManager stub applies a load at a frame's
        // end.
        Host.Run(0.9f);
        Assert.Equal(2, spawner.currentEnemies);
        Host.Run(0.2f);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void Spawner2AndSpawnergrisSpawnUpToMaxEnemiesAndAGrisDeathFreesASlotOfSpawner2()
    {
        GameObject prefab = Host.Prefab(Make("GRIS", 0, 0, typeof(Spawnerpuerta), typeof(GRIS)));
        Spawnerpuerta puerta = prefab.GetComponent<Spawnerpuerta>();
        puerta.doorPrefab = puerta.Prefab = Host.Prefab(Make("door", 0, 0));
        puerta.spawnPoint = puerta.spawnPoint2 = prefab.transform;
        prefab.GetComponent<GRIS>().vida = 1;
        spawner2 spawner = Make("spawner2", 0, 0, typeof(spawner2)).GetComponent<spawner2>()
            .Set("enePreFab", prefab).Set("mintSpawn", 0.2f).Set("maxtSpawn", 0.4f);
        spawnergris twin = Make("spawnergris", 5, 0, typeof(spawnergris)).GetComponent<spawnergris>()
            .Set("enePreFab", prefab).Set("mintSpawn", 0.2f).Set("maxtSpawn", 0.4f);
        spawner.maxEnemies = twin.maxEnemies = 2;
        // Spawn delays here run from 0.2 to 0.4 s, so none is due by 0.18 s, and 2.18 s lets each
        // spawner reach its maximum of 2, four GRIS in all.
        Host.Run(0.18f);
        Assert.Equal(0, Count("GRIS"));
        Host.Run(2f);
        Assert.Equal((2, 2), (spawner.curEnemies, twin.curEnemies));
        Assert.Equal(4, Count("GRIS"));
        GRIS killed = Host.objects.First(go => go.CompareTag("GRIS")).GetComponent<GRIS>();
        killed.TomarDaño(1);
        Host.Run(1.1f);
        Assert.True(killed == null);
        Assert.Equal(2, Count("door"));
        Assert.Equal(4, Count("GRIS"));
    }

    [Fact]
    public void GrisClosesInStopsToFireAtFireRateFacesThePlayerAndItsDeathOpensTheDoorOnce()
    {
        MakePlayer(0, 0);
        Make("spawner2", 0, 0, typeof(spawner2));
        Spawnerpuerta room = MakeRoom();
        GameObject gris = Make("GRIS", -6, 0, typeof(SpriteRenderer), typeof(Animator), typeof(Collider2D), typeof(GRIS), typeof(MovGris), typeof(AnimGris));
        gris.transform.parent = room.transform;
        MovGris mov = gris.GetComponent<MovGris>().Set("sprite", gris.GetComponent<SpriteRenderer>());
        mov.speed = 2;
        mov.lineOfSite = 10;
        mov.shootingRange = 3;
        mov.fireRate = 0.5f;
        mov.bullet = Host.Prefab(Make("balaE", 0, 0));
        mov.bulletParent = gris;
        gris.GetComponent<GRIS>().vida = 2;
        Animator animator = gris.GetComponent<Animator>();
        Host.Run(1f);
        // Speed 2 for 1 s from x = -6 toward the player at 0 gives -4, still outside shootingRange
        // 3, so it is moving; flipX is expected while it faces larger x.
        Assert.Equal(-4f, gris.transform.position.x, 3);
        Assert.True(animator.parameters["IsMoving"]);
        Assert.True(gris.GetComponent<SpriteRenderer>().flipX);
        Host.Run(3f);
        // The test expects it to stop at shootingRange from the player, x = -3, which speed 2
        // reaches 1.5 s after the start.
        Assert.Equal(-3f, gris.transform.position.x, 1);
        Assert.Equal(5, Count("balaE"));

        // The bullet sits right on the GRIS at x = -3, so the next step's new overlap deals daño
        // 1, taking vida from 2 to 1.
        balagris shot = Trigger(Make("bala", -3, 0, typeof(Collider2D), typeof(balagris))).GetComponent<balagris>().Set("daño", 1f);
        Host.Step();
        Assert.Equal(1, gris.GetComponent<GRIS>().vida);
        Assert.True(shot == null);
        // Two more hits drive vida from 1 to -1; a door count of 2 after them expects the doors to
        // open only once.
        gris.GetComponent<GRIS>().TomarDaño(1);
        gris.GetComponent<GRIS>().TomarDaño(1);
        Host.Step();
        Assert.True(animator.parameters["dead"]);
        Assert.Equal(2, Count("door"));
        Host.Run(1f);
        Assert.True(gris == null);
    }

    [Fact]
    public void FantasmaChasesOnlyWithinSightAndHurtsThePlayerItTouches()
    {
        Player player = MakePlayer(0, 0);
        GameObject go = Make("ghost", 4, 0, typeof(SpriteRenderer), typeof(Collider2D), typeof(GRIS), typeof(fantasmas));
        fantasmas ghost = go.GetComponent<fantasmas>().Set("sprite", go.GetComponent<SpriteRenderer>());
        ghost.speed = 1;
        ghost.lineOfSite = 3;
        ghost.attackRange = 1.5f;
        Host.Run(1f);
        Assert.Equal(4f, go.transform.position.x);
        ghost.lineOfSite = 5;
        // With lineOfSite 5 it closes at speed 1; one drop from 100 to 90 over 3.5 s expects a
        // single hit, not one per frame of contact.
        Host.Run(3.5f);
        Assert.Equal(90, player.vida);
        Assert.Equal(90, player.HP_Min);
    }

    /// <summary>
    /// Waypoints 2 apart at speed 2 make each leg take 1 s; the caller chooses the wait at each
    /// waypoint.
    /// </summary>
    static movEnemeigos MakePatrol(float waitTime)
    {
        GameObject go = Make("patrol", 0, 0, typeof(SpriteRenderer), typeof(Animator), typeof(Collider2D), typeof(movEnemeigos), typeof(animarenemigo));
        movEnemeigos patrol = go.GetComponent<movEnemeigos>().Set("sprite", go.GetComponent<SpriteRenderer>());
        patrol.waypoints = new[] { Make("w", 0, 0).transform, Make("w", 2, 0).transform };
        patrol.waitTime = waitTime;
        patrol.speed = 2;
        return patrol;
    }

    [Fact]
    public void PatrolEnemyWalksItsWaypointsInTurnMovingBetweenThemAndNotWhileWaiting()
    {
        MakePlayer(10, 10);
        movEnemeigos patrol = MakePatrol(1);
        Animator animator = patrol.GetComponent<Animator>();
        Host.Run(0.9f);
        Assert.Equal(0f, patrol.transform.position.x);
        Assert.False(animator.parameters["IsMoving"]);
        // By 1.5 s it has waited 1 s at x = 0 and walked about 0.5 s at speed 2, so x is near 1;
        // the range allows for frame timing.
        Host.Run(0.6f);
        Assert.InRange(patrol.transform.position.x, 0.5f, 1.5f);
        Assert.True(animator.parameters["IsMoving"]);
        Host.Run(1f);
        Assert.Equal(2f, patrol.transform.position.x);
        Assert.False(animator.parameters["IsMoving"]);
        // By 4.5 s it left x = 2 at about 3 s and was back at 0 by about 4 s; walking toward
        // smaller x is expected to set flipX.
        Host.Run(2f);
        Assert.Equal(0f, patrol.transform.position.x);
        Assert.True(patrol.GetComponent<SpriteRenderer>().flipX);
    }

    [Fact]
    public void PatrolEnemyHurtsThePlayerItTouchesAndItsDeathOpensTheDoor()
    {
        Player player = MakePlayer(10, 10);
        movEnemeigos patrol = MakePatrol(5);
        patrol.transform.parent = MakeRoom().transform;
        patrol.vida = 2;
        Host.Step();
        // The physics stub reports contact only in the step where an overlap begins, so the player
        // is moved next to the patrol between two steps.
        player.transform.position = new Vector3(0.9f, 0);
        Host.Step();
        Assert.Equal(90, player.vida);
        Assert.Equal(90, player.HP_Min);
        TouchAtTwoPoints(patrol, player.gameObject);
        Assert.Equal((80f, 80f), (player.vida, player.HP_Min));
        patrol.TomarDaño(2);
        Assert.Equal(2, Count("door"));
    }

    [Fact]
    public void MovBossVisitsItsPointsInTurnWaitingAtEachAndStopsOnceDead()
    {
        GameObject boss = Make("boss", 0, 0, typeof(SpriteRenderer), typeof(GRIS), typeof(MovBoss));
        MovBoss mov = boss.GetComponent<MovBoss>().Set("sprite", boss.GetComponent<SpriteRenderer>());
        mov.patrolSpeed = 4;
        mov.patrolPoints = new[] { Make("p", 0, 0).transform, Make("p", 2, 0).transform, Make("p", 2, 2).transform };
        var visits = new List<(int point, float time)>();
        // Each frame is stepped alone so arrivals get a Time.time stamp; a point is recorded only
        // when it differs from the last, so waiting there adds no entry.
        for (int frame = 0; frame < 400; frame++)
        {
            Host.Step();
            int at = System.Array.FindIndex(mov.patrolPoints, p => Vector3.Distance(p.position, boss.transform.position) < 0.1f);
            if (at >= 0 && (visits.Count == 0 || visits[^1].point != at))
            {
                visits.Add((at, Time.time));
            }
        }
        Assert.Equal(new[] { 0, 1, 2, 0 }, visits.Select(v => v.point));
        // Each leg is 2 units at patrolSpeed 4, half a second of travel, so gaps of 2.3 to 2.6 s
        // expect about 2 s of waiting at each point.
        Assert.InRange(visits[1].time - visits[0].time, 2.3f, 2.6f);
        Assert.InRange(visits[2].time - visits[1].time, 2.3f, 2.6f);
        boss.GetComponent<GRIS>().isDead = true;
        Vector3 still = boss.transform.position;
        Host.Run(3f);
        Assert.Equal(still, boss.transform.position);
    }

    [Fact]
    public void PruebaEnemigoPatrolsHurtsOnTouchTakesBalaBossHitsAndOpensTheDoorAtDeath()
    {
        Player player = MakePlayer(10, 10);
        GameObject boss = Make("Boss", 0, 0, typeof(Collider2D), typeof(PruebaEnemigo));
        boss.transform.parent = MakeRoom().transform;
        PruebaEnemigo prueba = boss.GetComponent<PruebaEnemigo>();
        prueba.waypoints = new[] { Make("w", 0, 0).transform, Make("w", 2, 0).transform };
        prueba.waitTime = 0.5f;
        prueba.vida = 2;
        Host.Run(1.6f);
        Assert.Equal(2f, boss.transform.position.x);
        // The boss has reached x = 2, so moving the player to 2.9 starts an overlap at the next
        // step, expected to cost the player 10.
        player.transform.position = new Vector3(2.9f, 0);
        Host.Step();
        Assert.Equal(90, player.vida);
        Assert.Equal(90, player.HP_Min);
        TouchAtTwoPoints(prueba, player.gameObject);
        Assert.Equal((80f, 80f), (player.vida, player.HP_Min));
        balaBoss shot = Trigger(Make("balaBoss", 2, -1.5f, typeof(Collider2D), typeof(balaBoss))).GetComponent<balaBoss>().Set("velocidad", 10f).Set("daño", 1f);
        Host.Run(0.2f);
        Assert.Equal(1, prueba.vida);
        Assert.True(shot == null);
        prueba.TomarDaño(1);
        Assert.Equal(2, Count("door"));
    }

    [Fact]
    public void Enemigo2sTurningRayDestroysAPlayerOfAnotherColourAndSparesOneOfWallColor()
    {
        GameObject sameColour = Make("Player", 2, 0, typeof(SpriteRenderer), typeof(Collider2D));
        sameColour.GetComponent<SpriteRenderer>().color = Color.red;
        GameObject otherColour = Make("Player", 0, 2, typeof(SpriteRenderer), typeof(Collider2D));
        enemigo2 ray = Make("enemigo2", 0, 0, typeof(Collider2D), typeof(enemigo2)).GetComponent<enemigo2>();
        ray.rotationSpeed = 90;
        ray.distance = 5;
        ray.wallColor = Color.red;
        // At 90 degrees a second the ray turns 45 degrees by 0.5 s and 99 by 1.1 s, so the player
        // at (0, 2) is expected to fall only in the second run; the red one matches wallColor.
        Host.Run(0.5f);
        Assert.True(otherColour != null);
        Host.Run(0.6f);
        Assert.True(otherColour == null);
        Assert.True(sameColour != null);
    }

    [Fact]
    public void BalaenemigoSteersAtTheMovingPlayerAndIsGoneAfterTwoSeconds()
    {
        GameObject player = Make("Player", 5, 0);
        GameObject go = Make("bullet", 0, 0, typeof(Rigidbody2D), typeof(Balaenemigo));
        go.GetComponent<Balaenemigo>().speed = 2;
        Host.Step();
        Assert.Equal(new Vector2(2, 0), go.GetComponent<Rigidbody2D>().velocity);
        player.transform.position = new Vector3(0, 50);
        Host.Step();
        // With the player at (0, 50) the bullet, still near the origin, heads almost straight up,
        // so its velocity's y is close to its speed 2.
        Assert.Equal(2f, go.GetComponent<Rigidbody2D>().velocity.y, 2);
        Host.Run(1.8f);
        Assert.True(go != null);
        Host.Run(0.2f);
        Assert.True(go == null);
    }

    [Fact]
    public void Bala2FliesAtTwentyTowardWhereThePlayerStoodAndAHitHurts()
    {
        Player player = MakePlayer(4, 0);
        GameObject go = Trigger(Make("bala2", 0, 0, typeof(Rigidbody2D), typeof(Collider2D), typeof(bala2)));
        go.GetComponent<bala2>().Set("daño", 5f);
        Host.Step();
        // Moving the player after the first step checks that the aim is taken once: the velocity
        // stays exactly (20, 0).
        player.transform.position = new Vector3(4, 0.3f);
        Host.Step();
        Assert.Equal(new Vector2(20, 0), go.GetComponent<Rigidbody2D>().velocity);
        Host.Run(0.3f);
        Assert.Equal(95, player.vida);
        Assert.Equal(95, player.HP_Min);
        Assert.True(go == null);
    }

    [Fact]
    public void SpikesHurtThePlayerThatTouchesThem()
    {
        Player player = MakePlayer(0, 0);
        Make("spikes", 3, 0, typeof(Collider2D), typeof(spikes)).GetComponent<spikes>().damageAmount = 15;
        Host.Step();
        // As in the other contact tests, the overlap begins in the second step; damageAmount 15
        // takes vida from 100 to 85.
        player.transform.position = new Vector3(2.2f, 0);
        Host.Step();
        Assert.Equal(85, player.vida);
        Assert.Equal(85, player.HP_Min);
    }
}
