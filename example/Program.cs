// The start: plays the part of the GamePlay scene and of Unity for the play slice, on the engine
// stand-in in stubs/UnityEngine. It creates and joins the game's objects, runs frames, and prints
// what the game's scripts computed.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    // The scene's managers, named effects and tank; returns the tank.
    public static GameObject Scene()
    {
        // The scripts index this by AudioName and by slot 5, and the tests touch slot 8, so it
        // needs nine entries.
        new GameObject("AudioManager").AddComponent<AudioManager>().audiosource =
            Enumerable.Range(0, 9).Select(i => new GameObject("Audio" + i).AddComponent<AudioSource>()).ToArray();

        // AddComponent sends Awake at once here, so each manager's instance is set on its own
        // line; the blast pooling below needs ObjectPoolManager first.
        GameObject managers = new GameObject("Managers");
        managers.AddComponent<LevelManager>();
        UIManager ui = managers.AddComponent<UIManager>();
        ui.ScoreText = new GameObject("Score").AddComponent<Text>();
        ui.CoinText = new GameObject("Coins").AddComponent<Text>();
        managers.AddComponent<ColorManager>().colors = new[] { new Color(1, 1, 1), new Color(1, 0, 0) };
        managers.AddComponent<ObjectPoolManager>();
        managers.AddComponent<PoolManager>();

        GameObject blast = new GameObject("Blast");
        // Inactive before BlastParticle is added, so its two-second return to the pool starts only
        // when SpawnBlast enables it.
        blast.SetActive(false);
        blast.AddComponent<MeshRenderer>();
        blast.AddComponent<BlastParticle>().pooltype = PoolType.Blast;
        // This one blast is the whole Blast pool; without it GetObject would find no queue for the
        // type.
        ObjectPoolManager.Instance.Destroy(PoolType.Blast, blast);
        new GameObject("BlockBlast").AddComponent<ParticleSystem>();
        new GameObject("RocketBlast").AddComponent<ParticleSystem>();

        GameObject tank = new GameObject("Tank") { tag = Constants.PlayerTag };
        tank.AddComponent<Collider>();
        tank.AddComponent<MeshFilter>();
        // Non-bullet movers only move while this is true (see MoverTests).
        tank.AddComponent<Player>().IsGamePlay = true;
        // Selected tank 1 is stored before Scene runs, so it is in PlayerPrefs when this component
        // wakes.
        tank.AddComponent<CharacterSelection>().TankMesh = new[] { new Mesh { name = "Tank0" }, new Mesh { name = "Tank1" } };
        return tank;
    }

    // A row of numbered blocks at that position, with its bullet-hit particle.
    public static NumberBlocks Row(Vector3 position)
    {
        NumberBlocks row = new GameObject("Row").AddComponent<NumberBlocks>();
        row.transform.position = position;
        row.BulletParticle = new GameObject("BulletParticle").AddComponent<ParticleSystem>();
        return row;
    }

    public static Blocks Block(NumberBlocks row, float x, int health)
    {
        GameObject go = new GameObject("Block" + x) { tag = Constants.EnemyTag, layer = Constants.EnemyLayer };
        // Parent first, so x is an offset: the row at (0, 0.5, 30) with x = -3 puts the block at
        // (-3, 0.5, 30).
        go.transform.parent = row.transform;
        go.transform.localPosition = new Vector3(x, 0, 0);
        go.AddComponent<MeshRenderer>();
        go.AddComponent<MeshFilter>();
        go.AddComponent<Collider>();
        Blocks block = go.AddComponent<Blocks>();
        block.number = go.AddComponent<TextMesh>();
        block.EnableBlock(health, new Material());
        return block;
    }

    public static GameObject Bullet(Vector3 position)
    {
        GameObject bullet = new GameObject("Bullet") { tag = "bullet" };
        bullet.transform.position = position;
        bullet.transform.localScale = new Vector3(0.2f, 0.2f, 0.5f);
        // Host only reports pairs that include a trigger, and neither the blocks nor the enemy are
        // triggers.
        bullet.AddComponent<Collider>().isTrigger = true;
        // At the default speed of 20, a bullet from z 7 comes within 0.75 of z 30 after about 1.11
        // s, inside the 2 s run.
        bullet.AddComponent<DirectMoving>().IsBullet = true;
        return bullet;
    }

    public static void Main()
    {
        PlayerPrefs.SetInt(Constants.SELECTED_TANK, 1);
        GameObject tank = Scene();
        NumberBlocks row = Row(new Vector3(0, 0.5f, 30));
        // x = 2i - 3 puts healths 2500, 150, 7 and 3 at x -3, -1, 1 and 3.
        Blocks[] blocks = new[] { 2500, 150, 7, 3 }.Select((health, i) => Block(row, i * 2 - 3, health)).ToArray();

        GameObject enemy = new GameObject("Enemy") { tag = Constants.EnemyTag };
        enemy.transform.position = new Vector3(6, 0.5f, 30);
        enemy.AddComponent<MeshRenderer>();
        enemy.AddComponent<Collider>();
        enemy.AddComponent<Enemy>().pooltype = PoolType.Enemy;

        // Three bullets in each block's lane and in the enemy's.
        foreach (float x in new float[] { -3, -1, 1, 3, 6 })
            for (int i = 0; i < 3; i++)
                Bullet(new Vector3(x, 0.5f, 5 + i));

        // Two seconds are 120 frames.
        Host.Run(2.0f);

        Console.WriteLine("Tank skin: " + tank.GetComponent<MeshFilter>().mesh.name);
        Console.WriteLine("Score: " + UIManager.Instance.ScoreText.text);
        foreach (Blocks block in blocks)
            Console.WriteLine(block.name + ": \"" + block.number.text.Replace("\n", " ") + "\"" + (block.GetComponent<MeshRenderer>().enabled ? "" : ", blew up"));
        Console.WriteLine("Enemy: health " + enemy.GetComponent<Enemy>().health + (enemy.activeSelf ? "" : ", back in its pool"));
        // Find sees only active objects, so this prints only while the blast is out of its pool.
        GameObject blast = GameObject.Find("Blast");
        if (blast != null)
            Console.WriteLine("Blast at " + blast.transform.position + ", red " + blast.GetComponent<MeshRenderer>().material.color.r);
    }
}
