// The start: does what a scene, the Inspector and a player would do, on the stand-in of the Unity
// engine, and runs one level of the real scripts. Argument: the transaction API's URL (optional).
using System;
using System.Linq;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static GameObject Make(string tag, float x, float y, params Type[] components)
{
    var go = new GameObject(tag, components) { tag = tag };
    go.transform.position = new Vector3(x, y);
    return go;
}

Host.Reset();
Camera camara = Make("MainCamera", 0, 0, typeof(Camera)).GetComponent<Camera>();
GameObject hud = Make("hud", 0, 0, typeof(Image), typeof(TMP_Text));

// The player, its arm and muzzle, and the bullet prefab.
GameObject player = Make("Player", 0, 0, typeof(Rigidbody2D), typeof(Collider2D), typeof(SpriteRenderer), typeof(Animator),
    typeof(Player), typeof(CambiarRotacion), typeof(animador), typeof(disparo));
Player vida = player.GetComponent<Player>();
vida.vida = vida.HP_Min = vida.HP_Max = 100;
vida.barra = hud.GetComponent<Image>();
vida.animator = player.GetComponent<Animator>();
CambiarRotacion rotacion = player.GetComponent<CambiarRotacion>();
rotacion.personaje = player.GetComponent<SpriteRenderer>();
rotacion.timeRemainingText = hud.GetComponent<TMP_Text>();
GameObject arm = Make("arm", 0, 0, typeof(armarotacion));
arm.transform.parent = player.transform;
arm.GetComponent<armarotacion>().Set("camara", camara).Set("anguloInicial", 90f);
GameObject muzzle = Make("muzzle", 0, 0.7f);
muzzle.transform.parent = arm.transform;
GameObject bala = Host.Prefab(Make("bala", 0, 0, typeof(Collider2D), typeof(bala)));
bala.GetComponent<Collider2D>().isTrigger = true;
bala.GetComponent<Collider2D>().radius = 0.2f;
bala.GetComponent<bala>().Set("velocidad", 12f).Set("daño", 1f);
player.GetComponent<disparo>().Set("controladorDisparo", muzzle.transform).Set("bala", bala);

// Winning, losing and pausing.
Make("ganar", 0, 0, typeof(ganar)).GetComponent<ganar>().escena = 2;
GameObject enemigo = Host.Prefab(Make("enemigo", 0, 0, typeof(Collider2D), typeof(enemigo)));
enemigo.GetComponent<enemigo>().vida = 2;
EnemySpawner spawner = Make("spawner", 0, 4, typeof(EnemySpawner)).GetComponent<EnemySpawner>()
    .Set("enemyPreFab", enemigo).Set("minSpawn", 3f).Set("maxSpawn", 4f);
spawner.maxEnemies = 2;
PlayerDeath death = Make("death", 0, 0, typeof(PlayerDeath)).GetComponent<PlayerDeath>();
death.gameOverScene = 3;
death.playerHealth = vida;
Pausa pausa = Make("pausa", 0, 0, typeof(Pausa)).GetComponent<Pausa>();
pausa.pauseMenu = Make("menu", 0, 0);
pausa.pauseKey = KeyCode.Escape;

// The gem, its counter and the transaction, and a healing pickup on the way.
esmerladaCounter counter = Make("counter", 0, 0, typeof(TMP_Text), typeof(esmerladaCounter)).GetComponent<esmerladaCounter>();
counter.coinText = counter.GetComponent<TMP_Text>();
BlockchainManager manager = Make("blockchain", 0, 0, typeof(BlockchainManager)).GetComponent<BlockchainManager>();
if (args.Length > 0)
{
    manager.Set("apiUrl", args[0]);
}
esmeralda gem = Make("gem", 3, 0, typeof(Collider2D), typeof(esmeralda)).GetComponent<esmeralda>();
gem.GetComponent<Collider2D>().isTrigger = true;
gem.value = 1;
gem.velocityBuffScript = rotacion;
gem.blockchainManager = manager;
HealingObject healing = Make("heal", 1.5f, 0, typeof(Collider2D), typeof(HealingObject)).GetComponent<HealingObject>();
healing.GetComponent<Collider2D>().isTrigger = true;
healing.playerHealth = vida;

// The play, at about a quarter of real time so that the transaction's answer can arrive.
Input.SetAxis("Horizontal", 1);
int second = 0, frame = 0, coins = 0, enemies = 0;
while (SceneManager.GetActiveScene().buildIndex == 0 && frame++ < 1500)
{
    if (player.transform.position.x >= 3)
    {
        Input.SetAxis("Horizontal", 0);
    }
    if (frame == 60 || frame == 70)
    {
        Input.Press(pausa.pauseKey);
    }
    if (spawner.currentEnemies == spawner.maxEnemies && frame % 12 == 0)
    {
        Vector3 target = spawner.transform.position;
        Input.mousePosition = new Vector3(camara.pixelWidth / 2f + target.x * 60, camara.pixelHeight / 2f + target.y * 60);
        Input.PressButton("Fire1");
    }
    bool wasPaused = Pausa.isPaused;
    Host.Step();
    Thread.Sleep(5);
    if (Pausa.isPaused != wasPaused)
    {
        Console.WriteLine(Pausa.isPaused ? "Paused: the pause menu is open and time stands still." : "Resumed.");
    }
    if (counter.currentCoins != coins)
    {
        coins = counter.currentCoins;
        Console.WriteLine($"Gem picked up: counter {counter.coinText.text}, {rotacion.timeRemainingText.text}");
    }
    if (spawner.currentEnemies < enemies)
    {
        Console.WriteLine($"Killed {enemies - spawner.currentEnemies} enemigo(s), {spawner.currentEnemies} left");
    }
    enemies = spawner.currentEnemies;
    if (Time.time >= second + 1)
    {
        second++;
        Console.WriteLine($"t={second}s player={player.transform.position} vida={vida.vida} gems={counter.currentCoins} enemies={spawner.currentEnemies} scene={SceneManager.GetActiveScene().buildIndex}");
    }
}
Scene end = SceneManager.GetActiveScene();
Console.WriteLine($"Active scene: {end.buildIndex}" + (end.buildIndex == 2 ? " (the win scene)" : ""));
return end.buildIndex == 2 && !Debug.errors.Any(e => e.Contains("Exception")) ? 0 : 1;
