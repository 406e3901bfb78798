/*
 * Scene tests for the player scripts: movement and facing, arm aiming and shooting, health,
 * healing and its bar, gem pickups with the speed buff and counter, animation parameters and the
 * simpler movers. Each test builds objects with MakePlayer or Make, drives the Input stub's axes,
 * buttons and mouse, advances time with Host.Run or Host.Step, and checks velocities, positions,
 * texts, animator parameters and logged messages.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void PlayerMovesAtVelocidadFacingItsWayAndIsHeldStillWhenDead()
    {
        Player player = MakePlayer(0, 0, typeof(CambiarRotacion));
        player.GetComponent<CambiarRotacion>().Set("velocidad", 4f);
        Input.SetAxis("Horizontal", -1);
        Host.Run(1f);
        Assert.Equal(-4f, player.GetComponent<Rigidbody2D>().velocity.x, 3);
        // The range lets the position trail velocidad times time by up to 0.2, as the body moves
        // only at physics steps.
        Assert.InRange(player.transform.position.x, -4f, -3.8f);
        Assert.True(player.GetComponent<SpriteRenderer>().flipX);
        player.dead = true;
        Host.Step();
        Vector3 still = player.transform.position;
        Host.Run(0.5f);
        Assert.Equal(still, player.transform.position);
    }

    [Fact]
    public void ArmAimsAtTheCursorAndFire1ShootsABalaThatHurtsAnEnemigoButNotWhilePaused()
    {
        Player player = MakePlayer(0, 0);
        GameObject arm = Make("arm", 0, 0, typeof(armarotacion));
        arm.transform.parent = player.transform;
        arm.GetComponent<armarotacion>().Set("camara", Make("camera", 0, 0, typeof(Camera)).GetComponent<Camera>()).Set("anguloInicial", 90f);
        GameObject muzzle = Make("muzzle", 0, 0.6f);
        muzzle.transform.parent = arm.transform;
        GameObject prefab = Host.Prefab(Trigger(Make("bala", 0, 0, typeof(Collider2D), typeof(bala))));
        prefab.GetComponent<bala>().Set("velocidad", 10f).Set("daño", 1f);
        player.gameObject.AddComponent<disparo>().Set("controladorDisparo", muzzle.transform).Set("bala", prefab);
        enemigo enemy = Make("enemigo", 3, 3, typeof(Collider2D), typeof(enemigo)).GetComponent<enemigo>();
        enemy.vida = 5;
        Input.mousePosition = new Vector3(580, 480);
        Pausa.isPaused = true;
        Input.PressButton("Fire1");
        Host.Step();
        Assert.Null(Object.FindObjectOfType<bala>());
        // The aim is read after the paused step, so the arm is expected to follow the cursor even
        // while the shot is blocked; equal x and y of 0.7071 mean a 45-degree aim up and right.
        Vector3 aim = arm.transform.rotation * Vector2.up;
        Assert.Equal(0.7071f, aim.x, 3);
        Assert.Equal(0.7071f, aim.y, 3);

        Pausa.isPaused = false;
        Input.PressButton("Fire1");
        Host.Step();
        bala shot = Object.FindObjectOfType<bala>();
        Assert.True(shot != null);
        // The enemy at (3, 3) lies on that 45-degree line about 4.2 units out, so a shot at
        // velocidad 10 reaches it within the 1 s run and takes vida from 5 to 4.
        Host.Run(1f);
        Assert.Equal(4, enemy.vida);
        Assert.True(shot == null);
    }

    [Fact]
    public void TomarDañoHurtsAndKillsHealStopsAtHpMaxAndTheBarShowsHpMin()
    {
        Player player = MakePlayer(0, 0);
        player.TomarDaño(30);
        Assert.Equal(70, player.vida);
        Assert.True(player.animator.parameters["damage"]);
        // Healing 50 from 70 would give 120, so the expected 100 shows the cap.
        player.Heal(50);
        Assert.Equal(100, player.vida);
        player.HP_Min = 25;
        Host.Step();
        // A fill of 0.25 from HP_Min 25 means the bar shows HP_Min out of 100, refreshed only by a
        // frame, hence the Step.
        Assert.Equal(0.25f, player.barra.fillAmount);
        player.TomarDaño(100);
        Assert.True(player.dead);
        Host.Run(0.9f);
        Assert.True(player != null);
        Host.Run(0.2f);
        Assert.True(player == null);
    }

    [Fact]
    public void HealingObjectHealsThePlayerThatTouchesItAndIsGone()
    {
        Player player = MakePlayer(0, 0);
        player.vida = 50;
        HealingObject healing = Trigger(Make("heal", 3, 0, typeof(Collider2D), typeof(HealingObject))).GetComponent<HealingObject>();
        healing.playerHealth = player;
        // This second healing object has no playerHealth, so the first step is expected to log
        // exactly the one error shown.
        Make("heal", 9, 9, typeof(HealingObject));
        Host.Step();
        Assert.Equal(new[] { "Healing object: playerHealth script is not assigned." }, Debug.errors);
        player.transform.position = new Vector3(2.5f, 0);
        Host.Step();
        Assert.Equal(60, player.vida);
        Assert.True(healing == null);
    }

    [Fact]
    public void GemsCountUpAndTheBuffDoublesVelocidadForBuffDurationAndAMissingCounterIsLogged()
    {
        Player player = MakePlayer(0, 0, typeof(CambiarRotacion));
        CambiarRotacion rotacion = player.GetComponent<CambiarRotacion>().Set("velocidad", 5f);
        rotacion.timeRemainingText = Make("text", 0, 0, typeof(TMP_Text)).GetComponent<TMP_Text>();
        rotacion.buffDuration = 1;
        esmerladaCounter counter = Make("counter", 0, 0, typeof(TMP_Text), typeof(esmerladaCounter)).GetComponent<esmerladaCounter>();
        counter.coinText = counter.GetComponent<TMP_Text>();
        BlockchainManager manager = Make("chain", 0, 0, typeof(BlockchainManager)).GetComponent<BlockchainManager>();
        manager.Set("apiUrl", TransactionTests.Url(TransactionTests.FreePort()));
        foreach (float x in new[] { 1.5f, 2f, -9f })
        {
            // The gems at x = 1.5 and 2 lie in the player's path; the third, at (-9, 9), stays out
            // of reach until the player is moved there.
            esmeralda gem = Trigger(Make("gem", x, x < 0 ? 9 : 0, typeof(Collider2D), typeof(esmeralda))).GetComponent<esmeralda>();
            gem.value = 1;
            gem.velocityBuffScript = rotacion;
            gem.blockchainManager = manager;
        }
        Input.SetAxis("Horizontal", 1);
        Host.Run(0.5f);
        Assert.Equal("x 2", counter.coinText.text);
        // Two gems were taken but velocity is 10, twice the base 5 rather than four times, so the
        // buff is expected not to stack.
        Assert.Equal(10f, player.GetComponent<Rigidbody2D>().velocity.x, 3);
        string countdown = rotacion.timeRemainingText.text;
        Host.Run(0.2f);
        Assert.StartsWith("Tiempo restante: ", countdown);
        Assert.NotEqual(countdown, rotacion.timeRemainingText.text);
        Host.Run(1f);
        Assert.Equal(5f, player.GetComponent<Rigidbody2D>().velocity.x, 3);

        // The Step lets the scheduled destruction of the counter take effect before the last gem
        // is picked up.
        Object.Destroy(counter.gameObject);
        Host.Step();
        player.transform.position = new Vector3(-9, 9);
        Host.Run(0.1f);
        Assert.Contains("Could not find esmerladaCounter script!", Debug.errors);
    }

    [Fact]
    public void VelocityBuffMultipliesTheBodysVelocityShowsTheCountdownAndDividesItBack()
    {
        GameObject go = Make("Player", 0, 0, typeof(Rigidbody2D), typeof(TMP_Text), typeof(velocityBuff));
        velocityBuff buff = go.GetComponent<velocityBuff>();
        buff.playerRigidbody = go.GetComponent<Rigidbody2D>();
        buff.timeRemainingText = go.GetComponent<TMP_Text>();
        buff.buffDuration = 1;
        buff.playerRigidbody.velocity = new Vector2(2, 1);
        buff.ActivateBuff();
        Assert.Equal(new Vector2(4, 2), buff.playerRigidbody.velocity);
        Host.Run(0.5f);
        // Formatting 0.5 with F1 in the test builds the expected text with the current culture's
        // decimal separator.
        Assert.Equal("Tiempo restante: " + 0.5f.ToString("F1") + " seconds", buff.timeRemainingText.text);
        Host.Run(0.6f);
        Assert.Equal(new Vector2(2, 1), buff.playerRigidbody.velocity);
    }

    [Fact]
    public void AnimadorFollowsMovementInputAndDeath()
    {
        Player player = MakePlayer(0, 0, typeof(CambiarRotacion), typeof(animador));
        Host.Step();
        Assert.False(player.animator.parameters["IsMoving"]);
        Input.SetAxis("Vertical", 1);
        Host.Step();
        Assert.True(player.animator.parameters["IsMoving"]);
        Assert.False(player.animator.parameters["dead"]);
        player.dead = true;
        Host.Step();
        Assert.True(player.animator.parameters["dead"]);
    }

    [Fact]
    public void MovimientoJugadorMovesNormalizedAndDiesAndMovTPStepsVelCaminarAFrame()
    {
        MovimientoJugador mover = Make("mover", 0, 0, typeof(Rigidbody2D), typeof(MovimientoJugador)).GetComponent<MovimientoJugador>();
        MovTP tp = Make("tp", 0, 0, typeof(MovTP)).GetComponent<MovTP>();
        tp.VelCaminar = 0.1f;
        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", 1);
        Host.Run(1f);
        // The mover's x is 49 steps of 0.1 along a unit diagonal, 0.1 / √2 per axis, while tp's
        // (5, 5) is 50 steps of VelCaminar 0.1 per axis without normalizing; the one step fewer
        // fits MovePosition, which the stub applies only at the next physics step.
        Assert.Equal(49 * 0.1f / Mathf.Pow(2, 0.5f), mover.transform.position.x, 3);
        Assert.Equal(mover.transform.position.x, mover.transform.position.y, 3);
        Assert.Equal(new Vector3(5, 5), tp.transform.position);
        // 99 damage leaves the character alive and one more kills it, so death is expected once
        // the total reaches 100.
        mover.TakeDamage(99);
        Assert.DoesNotContain("Character died!", Debug.logs);
        mover.TakeDamage(1);
        Assert.Contains("Character died!", Debug.logs);
    }
}
