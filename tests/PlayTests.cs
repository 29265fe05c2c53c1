/*
 * Checks the game's scripts by building objects on the stub UnityEngine, stepping Host's frames
 * and asserting on the state left behind. Every class derives from SceneTest and uses its helpers,
 * and several reuse Program's builders. Timing relies on Host's fixed 1/60 s frame, so Run(1.9f)
 * is 114 frames and Run(0.2f) is 12.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SoundTests : SceneTest
{
    [Fact]
    public void FirstInstanceSurvivesAndStartPlaysMusic()
    {
        AudioManager first = AudioManager.Instance;
        AudioManager second = new GameObject("Second").AddComponent<AudioManager>();
        Host.Frame();
        // Destroy marks the object, and the overloaded == counts a destroyed object as null; the
        // reference itself is not null, so Assert.Null would fail.
        Assert.True(second == null);
        Assert.Same(first, AudioManager.Instance);
        // After one frame, Start is expected to have started the BGM and stored GameStart as the
        // game state.
        Assert.True(Audio(AudioName.BGM).isPlaying);
        Assert.Equal(Constants.GameStart, PlayerPrefs.GetString(Constants.GameState));

        // Unity may call Awake after another script's Awake has found this manager through Instance.
        typeof(AudioManager).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(first, null);
        // A repeat Awake on the surviving instance must keep it, not replace or destroy it.
        Assert.Same(first, AudioManager.Instance);
    }

    [Fact]
    public void PlaysAndStopsByNameTheButtonAndAll()
    {
        AudioManager.Instance.PlayAudio(AudioName.BoxHit);
        Assert.True(Audio(AudioName.BoxHit).isPlaying);
        AudioManager.Instance.StopAudio(AudioName.BoxHit);
        Assert.False(Audio(AudioName.BoxHit).isPlaying);
        // ForButton plays slot 5, which no AudioName names; StopAll must also stop slot 8.
        AudioManager.Instance.ForButton();
        Assert.True(AudioManager.Instance.audiosource[5].isPlaying);
        AudioManager.Instance.audiosource[8].Play();
        AudioManager.Instance.StopAll();
        Assert.DoesNotContain(AudioManager.Instance.audiosource, a => a.isPlaying);
    }

    [Fact]
    public void NothingPlaysOrStopsWhileMuted()
    {
        Host.Frame();
        PlayerPrefs.SetString("Sound", "muted");
        AudioManager.Instance.PlayAudio(AudioName.BoxHit);
        AudioManager.Instance.ForButton();
        AudioManager.Instance.StopAudio(AudioName.BGM);
        // Start has already played the BGM; once muted, neither the BoxHit play, the button play
        // nor the BGM stop takes effect, so only slot 0 plays.
        Assert.Equal(new[] { true, false, false, false, false, false }, AudioManager.Instance.audiosource.Take(6).Select(a => a.isPlaying));
    }
}

public class BlastTests : SceneTest
{
    [Fact]
    public void PiecesFlyOutOnStart()
    {
        GameObject[] pieces = Enumerable.Range(0, 20).Select(i => new GameObject("Piece")).ToArray();
        foreach (GameObject piece in pieces)
            piece.AddComponent<Rigidbody>();
        new GameObject("Explosion").AddComponent<AddExplosion>().blast = pieces;
        // One frame sends Start and then moves rigidbodies, so each piece has already moved one
        // frame at its new velocity.
        Host.Frame();
        foreach (GameObject piece in pieces)
        {
            Vector3 v = piece.GetComponent<Rigidbody>().velocity;
            Assert.InRange(v.x, -1.5f, 1.5f);
            Assert.Contains(v.y, new[] { 4.0f, 5.0f });
            Assert.Contains(v.z, new[] { -1.0f, 0.0f, 1.0f, 2.0f, 3.0f, 4.0f });
            // For example, a v.y of 5 puts the piece at 5/60, about 0.083, after that one step
            // from the origin.
            Assert.Equal(v.y * Host.FrameTime, piece.transform.position.y, 5);
        }
    }

    [Fact]
    public void SpawnedBlastGoesBackToItsPoolTwoSecondsAfterEachEnable()
    {
        // Takes the single pooled Blast built by Program.Scene; Find works because SpawnBlast made
        // it active.
        PoolManager.Instance.SpawnBlast(new Vector3(1, 2, 3), new Color(0, 1, 0));
        GameObject blast = GameObject.Find("Blast");
        Assert.Equal(3, blast.transform.position.z);
        Assert.Equal(new Color(0, 1, 0), blast.GetComponent<MeshRenderer>().material.color);
        Host.Run(1.9f);
        Assert.True(blast.activeSelf);
        // Now 126 frames, 2.1 s, have passed since the enable, past the two-second return.
        Host.Run(0.2f);
        Assert.False(blast.activeSelf);

        // The pool held only this object, so the same one comes back; being active 1.9 s later
        // shows the timer restarted.
        PoolManager.Instance.SpawnBlast(new Vector3(4, 0, 0), new Color(0, 0, 1));
        Assert.True(blast.activeSelf);
        Assert.Equal(4, blast.transform.position.x);
        Host.Run(1.9f);
        Assert.True(blast.activeSelf);
    }
}

public class BlockTests : SceneTest
{
    readonly NumberBlocks row;

    public BlockTests()
    {
        row = Program.Row(new Vector3(0, 0.5f, 20));
    }

    /// <summary>
    /// A blown-up block shows no number, hides its renderer and moves to OtherLayer.
    /// </summary>
    static bool BlownUp(Blocks block) =>
        block.number.text == "" && !block.GetComponent<MeshRenderer>().enabled && block.gameObject.layer == Constants.OtherLayer;

    [Fact]
    public void ShowsHealthInThreeForms()
    {
        Blocks block = Program.Block(row, 0, 2500);
        // 2500 shows in thousands with a K at size 50, 150 as is at size 50, and 7 padded to two
        // digits at size 70.
        Assert.Equal(("2.50\nK", 50), (block.number.text, block.number.fontSize));
        block.EnableBlock(150, new Material());
        Assert.Equal(("150", 50), (block.number.text, block.number.fontSize));
        block.EnableBlock(7, new Material());
        Assert.Equal(("07", 70), (block.number.text, block.number.fontSize));
        Mesh mesh = new Mesh();
        block.ApplyBlockMesh(mesh);
        Assert.Same(mesh, block.GetComponent<MeshFilter>().mesh);
    }

    [Fact]
    public void BulletTakesTheLevelsDamageAndScoresIt()
    {
        Object.FindObjectOfType<LevelManager>().BulletDamage = 2;
        Blocks block = Program.Block(row, 0, 150);
        Program.Bullet(new Vector3(0, 0.5f, 15));
        // At speed 20 the bullet first overlaps the block at z 20 after about 0.21 s; Host sends
        // OnTriggerEnter only when an overlap begins, so it counts once.
        Host.Run(0.5f);
        // 150 less the damage of 2 leaves 148, and the score gains the same 2.
        Assert.Equal("148", block.number.text);
        Assert.Equal("2", Score);
        Assert.True(Audio(AudioName.BoxHit).isPlaying);
        Assert.True(row.BulletParticle.isPlaying);
        Assert.Equal(20, row.BulletParticle.transform.position.z);
    }

    [Fact]
    public void StrongerBulletsMultiplyTheDamageAndZeroBlowsItUp()
    {
        Blocks block = Program.Block(row, 0, 7);
        Hit(block, "bullet2");
        // With damage 1, bullet2 takes 2 (7 to 5) and bullet2X takes 4 (5 to 1); the score adds
        // each, giving 2 and then 6.
        Assert.Equal(("05", "2"), (block.number.text, Score));
        Hit(block, "bullet2X");
        Assert.Equal(("01", "6"), (block.number.text, Score));
        Assert.False(BlownUp(block));
        Hit(block, "bullet");
        Assert.True(BlownUp(block));
        Assert.True(Audio(AudioName.BoxBlast).isPlaying);
        ParticleSystem blast = GameObject.Find("BlockBlast").GetComponent<ParticleSystem>();
        Assert.True(blast.isPlaying);
        Assert.Equal(17.5f, blast.transform.position.z);
    }

    [Fact]
    public void RocketScoresTheRemainingHealth()
    {
        Blocks block = Program.Block(row, 0, 150);
        Hit(block, "bullet");
        Audio(AudioName.RocketShoot).Play();
        // The bullet left 149 and scored 1, and the rocket scores the remaining 149, making 150.
        Hit(block, "rocket");
        Assert.Equal("150", Score);
        Assert.True(BlownUp(block));
        Assert.False(Audio(AudioName.RocketShoot).isPlaying);
    }

    [Fact]
    public void DoubleHitBlowsUpTheEnemyBlockAboveAndItself()
    {
        Blocks block = Program.Block(row, 0, 50);
        Blocks above = Program.Block(row, 0, 40);
        // Two units up and 0.6 nearer, its box does not meet the shot's, since dy is 2 and the
        // half-sizes add to 1.
        above.transform.localPosition = new Vector3(0, 2, -0.6f);
        Blocks aside = Program.Block(row, 2, 30);
        DoubleHit shot = DoubleHitTests.Shot(block.transform.position);
        Host.Frame();
        Assert.True(BlownUp(block) && BlownUp(above) && !BlownUp(aside));
        // Only the struck block's 50 is scored; the block above adds nothing.
        Assert.Equal("50", Score);
        Assert.False(shot.gameObject.activeSelf);
        Assert.Same(shot.gameObject, ObjectPoolManager.Instance.GetObject(PoolType.DoubleHit));
    }

    [Fact]
    public void BlastsOnlyWhenFirstHitFromFarStraightBehind()
    {
        Blocks block = Program.Block(row, 0, 5);
        Hit(block, "bullet");
        Assert.True(block.GetIsBlast());
        Assert.True(BlownUp(block));

        // EnableBlock restores the blown-up block so it can be hit again.
        block.EnableBlock(5, new Material());
        // The block at z 20 is now 10 units ahead of the tank; from here the same hit is expected
        // not to blast.
        Tank.transform.position = new Vector3(0, 0, 10);
        Hit(block, "bullet");
        Assert.False(block.GetIsBlast());
        Assert.False(BlownUp(block));
    }
}

public class DoubleHitTests : SceneTest
{
    public static DoubleHit Shot(Vector3 position)
    {
        GameObject go = new GameObject("DoubleHit") { tag = "doublehit" };
        // Built inactive, then enabled once pooltype and ThisMesh are set, so OnEnable sees them;
        // Awake already ran inside AddComponent.
        go.SetActive(false);
        go.transform.position = position;
        go.AddComponent<MeshFilter>();
        go.AddComponent<Collider>().isTrigger = true;
        DoubleHit shot = go.AddComponent<DoubleHit>();
        shot.pooltype = PoolType.DoubleHit;
        shot.ThisMesh = new[] { new Mesh(), new Mesh() };
        go.SetActive(true);
        return shot;
    }

    [Fact]
    public void PassesTheFirstEnemyAndBlastsAtTheSecond()
    {
        PlayerPrefs.SetInt(Constants.SELECTED_BULLET, 1);
        DoubleHit shot = Shot(new Vector3(0, 0, 10));
        Assert.Same(shot.ThisMesh[1], shot.GetComponent<MeshFilter>().mesh);
        Hit(shot, Constants.EnemyTag);
        Assert.True(shot.gameObject.activeSelf);
        Hit(shot, Constants.EnemyTag);
        Assert.False(shot.gameObject.activeSelf);
        ParticleSystem blast = GameObject.Find("RocketBlast").GetComponent<ParticleSystem>();
        Assert.True(blast.isPlaying);
        Assert.Equal(7.5f, blast.transform.position.z);
        Assert.True(Audio(AudioName.BlastRocket).isPlaying);
        Assert.Same(shot.gameObject, ObjectPoolManager.Instance.GetObject(PoolType.DoubleHit));
    }
}

public class EnemyTests : SceneTest
{
    [Fact]
    public void ThreeBulletsKillItScoreTenAndSpawnABlastOfItsColour()
    {
        GameObject go = new GameObject("Enemy");
        go.transform.position = new Vector3(2, 0, 10);
        go.AddComponent<MeshRenderer>();
        go.AddComponent<Collider>();
        Enemy enemy = go.AddComponent<Enemy>();
        enemy.pooltype = PoolType.Enemy;
        Color red = ColorManager.instance.GetColor(1);
        Assert.Equal((30, red), (enemy.health, go.GetComponent<MeshRenderer>().material.color));
        Hit(enemy, "bullet");
        Hit(enemy, "bullet");
        Assert.True(go.activeSelf);
        Hit(enemy, "bullet");
        Assert.False(go.activeSelf);
        Assert.Equal("10", Score);
        GameObject blast = GameObject.Find("Blast");
        // The blast appears at the enemy's x of 2, tinted with its colour.
        Assert.Equal((2.0f, red), (blast.transform.position.x, blast.GetComponent<MeshRenderer>().material.color));
        Assert.Same(go, ObjectPoolManager.Instance.GetObject(PoolType.Enemy));
    }
}

public class MoverTests : SceneTest
{
    [Fact]
    public void MovesForwardAtTheLevelSpeedWhilePlayingOrWhenABullet()
    {
        Object.FindObjectOfType<LevelManager>().GameSpeed = 10;
        DirectMoving mover = new GameObject("Mover").AddComponent<DirectMoving>();
        // Speed 10 for 60 frames moves z by 10, up to float rounding, hence three decimals.
        Host.Run(1);
        Assert.Equal(10, mover.transform.position.z, 3);
        Player.Instance.IsGamePlay = false;
        Host.Run(1);
        Assert.Equal(10, mover.transform.position.z, 3);
        mover.IsBullet = true;
        Host.Run(1);
        Assert.Equal(20, mover.transform.position.z, 3);
        mover.WorldDirection = true;
        Player.Instance.IsGamePlay = true;
        Host.Run(1);
        Assert.Equal(30, mover.transform.position.z, 3);
        mover.transform.Rotate(Vector3.up, 90);
        Host.Run(1);
        // After a 90 degree yaw the stub's forward is (1, 0, 0), so x goes from 0 to 10 and z
        // stays 30.
        Assert.Equal(10, mover.transform.position.x, 3);
        Assert.Equal(30, mover.transform.position.z, 3);
    }
}
