/*
 * Drives the final scene through the Play base with scripted input and checks player movement,
 * shooting, damage, wave spawning, scoring and each enemy kind against timed positions and hp
 * values. Each test starts from the scene the base constructor loads, sends commands such as axes,
 * mouse, hold and wait through Run, and then reads state from the scene's objects. AssertKilled is
 * shared by the three enemy tests. It fires player bullets onto one enemy, checks each hp drop and
 * the death flag, checks removal after about one and a half seconds, and then checks the resulting
 * score.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ArenaTests : Play
{
    public ArenaTests() : base("FinalScene")
    {
    }

    [Fact]
    public void AxesMoveThePlayerAtFourAndAHalfUnitsASecondAndDiagonalsNoFaster()
    {
        var animator = Player.GetComponent<Animator>();
        Run("axes 1 0", "wait 1");
        // Starting from x 0, one second on axis (1, 0) must end at x 4.5, within 0.01.
        Assert.Equal(4.5f, Player.transform.position.x, 0.01);
        Assert.True(animator.GetBool("isWalking"));
        Vector3 start = Player.transform.position;
        Run("axes -1 1", "wait 1");
        // Axis (-1, 1) has length about 1.414, yet the distance covered in one second must still
        // be 4.5 rather than about 6.36.
        Assert.Equal(4.5f, (Player.transform.position - start).magnitude, 0.01);
        Run("axes 0 0", "wait 0.02");
        Assert.False(animator.GetBool("isWalking"));
    }

    [Fact]
    public void HoldingTheButtonFiresTowardTheMouseUntilTheBulletsHitAWall()
    {
        Run("mouse 1500 540", "hold Mouse0", "wait 1");
        // For this mouse point the pivot must face +x (0 degrees), and one second of holding must
        // yield three bullets, each moving at 12 along x with one shot sound.
        Assert.Equal(0, Host.Turn(Player.pivot.transform), 0.01);
        var bullets = All<Bulletbehaviour>();
        Assert.Equal(3, bullets.Length);
        foreach (var bullet in bullets)
        {
            Assert.Equal(12, bullet.GetComponent<Rigidbody2D>().velocity.x, 0.01);
            Assert.Equal("shot", bullet.audioSource.played.Single().name);
        }
        // After release, the mouse point (960, 1000) must turn the pivot to 90 degrees, and within
        // 1.5 s every bullet must be gone.
        Run("release Mouse0", "mouse 960 1000", "wait 1.5");
        Assert.Equal(90, Host.Turn(Player.pivot.transform), 0.01);
        Assert.Empty(All<Bulletbehaviour>());
    }

    [Fact]
    public void EnemyBulletsCostFiveHpOnTheBarUntilThePlayerDiesAndLoses()
    {
        // The bar reads 10/11 at hp 10 and 5/11 at hp 5, so it shows hp over 11.
        Assert.Equal(10f / 11, Player._hpBar.fillAmount, 0.001);
        GameObject enemyBullet = Game.penguin.GetComponent<Penguin>()._enemyBullet;
        // A penguin bullet is spawned 3 units right of the player, turned 180 degrees about z to
        // face the player.
        Object.Instantiate(enemyBullet, new Vector3(3, 0, 0), Quaternion.Euler(0, 0, 180));
        Run("wait 0.5");
        Assert.Equal(5, Player._hp);
        Assert.Equal(5f / 11, Player._hpBar.fillAmount, 0.001);
        Assert.Equal("hit", Player.audioSource.played.Single().name);
        Assert.Empty(All<Bulletbehaviour>());
        Object.Instantiate(enemyBullet, new Vector3(3, 0, 0), Quaternion.Euler(0, 0, 180));
        // The second bullet takes hp from 5 to 0, and axis input given after that must leave the
        // player at x 0 with moveSpeed 0.
        Run("wait 0.4", "axes 1 0", "wait 1.8");
        Assert.Equal(0, Player.moveSpeed);
        Assert.Equal(0, Player.transform.position.x, 0.01);
        Assert.True(Player.GetComponent<Animator>().GetBool("isDead"));
        Run("wait 0.5");
        Assert.Equal("LostScene", Scene);
    }

    [Fact]
    public void EachEmptiedWaveBringsTheNextWithMoreEnemiesAndScores()
    {
        // Hp is raised so that the player survives any attacks during the seven waves.
        Player._hp = 1000;
        for (int wave = 1; wave <= 7; wave++)
        {
            Assert.Equal("Wave: " + wave, Game.waveText.text);
            // Wave n expects n snails, n − 4 pigs from wave 5 on and n − 6 penguins from wave 7;
            // for wave 6 that gives 6, 2 and 0.
            Assert.Equal(new[] { wave, Math.Max(0, wave - 4), Math.Max(0, wave - 6) }, new[] { All<Snail>().Length, All<Pig>().Length, All<Penguin>().Length });
            Assert.Equal(wave, Game.audioSource.played.Count);
            foreach (Enemy enemy in All<Enemy>())
            {
                enemy._hp = 0;
            }
            // 1.6 s is past the 1.5 s after which AssertKilled finds a dead enemy removed, so the
            // next wave has begun by then.
            Run("wait 1.6");
        }
        // Seven waves kill 28 snails (1 + … + 7), 6 pigs (1 + 2 + 3) and 1 penguin; at 2, 10 and 5
        // points each that totals 121.
        Assert.Equal("Score: " + (2 * 28 + 10 * 6 + 5), Game.scoreText.text);
        Run("press Escape");
        Assert.Equal("IntroScreen", Scene);
    }

    [Fact]
    public void SnailFollowsBitesEveryTwoSecondsAndDiesAfterFiveBullets()
    {
        var snail = Find<Snail>();
        snail.transform.position = new Vector3(4, 0, 0);
        Run("wait 0.5");
        // From x 4 to x 3 in half a second is 2 units a second toward the player.
        Assert.Equal(3, snail.transform.position.x, 0.01);
        Run("wait 1.1");
        // Hp falls from 10 to 8 by 1.6 s, stays 8 at 3.4 s and is 6 at 3.7 s, which fits a
        // two-second bite interval.
        Assert.Equal(8, Player._hp);
        Assert.Equal("bite", snail.audioSource.played.Single().name);
        Run("wait 1.8");
        Assert.Equal(8, Player._hp);
        Run("wait 0.3");
        Assert.Equal(6, Player._hp);
        // Five bullets of 3 damage empty the snail's 15 hp and score 2.
        AssertKilled(snail, 5, 3, 2);
    }

    [Fact]
    public void PigFollowsAndAttacksWithinTwoUnitsEveryTwoSeconds()
    {
        var pig = Spawn<Pig>(Game.pig, 6, 0);
        Run("wait 0.5");
        // From x 6 to x 4 in half a second is 4 units a second.
        Assert.Equal(4, pig.transform.position.x, 0.1);
        Run("wait 0.6");
        // The first attack costs 3 hp (10 to 7), and the next, two seconds on, takes it to 4.
        Assert.Equal(7, Player._hp);
        Assert.Equal("pig attack", pig.audioSource.played.Single().name);
        Run("wait 2");
        Assert.Equal(4, Player._hp);
        Run("wait 1");
        // Five bullets of 2 damage empty the pig's 10 hp for 10 points, and hp stays 4 because the
        // pig dies before another attack.
        AssertKilled(pig, 5, 2, 10);
        Assert.Equal(4, Player._hp);
    }

    [Fact]
    public void PenguinClosesToTenUnitsThenShootsEveryFourSeconds()
    {
        var penguin = Spawn<Penguin>(Game.penguin, 14, 0);
        Player._hp = 100;
        Run("wait 0.2");
        // Closing from x 14 at about 7 units a second gives 14 − 0.2 × 7 = 12.6 after 0.2 s.
        Assert.Equal(12.6f, penguin.transform.position.x, 0.2);
        Run("wait 1.8");
        Assert.Equal(95, Player._hp);
        Assert.Equal(10, penguin.transform.position.x, 0.3);
        Run("wait 2.4");
        // No bullet exists at 4.4 s and one exists at 4.7 s, which fits a four-second gap after
        // the first shot that landed by 2 s.
        Assert.Empty(All<Bulletbehaviour>());
        Run("wait 0.3");
        Assert.Equal("enemy shot", All<Bulletbehaviour>().Single().audioSource.played.Single().name);
        Run("wait 2.6");
        AssertKilled(penguin, 3, 2, 5);
        Assert.Empty(All<Bulletbehaviour>());
    }

    /// <summary>
    /// Each Shoot lands one player bullet on the enemy and waits 0.02 s, so hp must fall by damage
    /// per bullet; the death flag must show by 0.1 s, removal from the scene and from enemyList
    /// must fall between 1.4 and 1.6 s, and the score is read after that.
    /// </summary>
    void AssertKilled(Enemy enemy, int bullets, int damage, int score)
    {
        int hp = enemy._hp;
        for (int i = 0; i < bullets; i++)
        {
            Shoot(enemy);
            Assert.Equal(hp -= damage, enemy._hp);
        }
        Run("wait 0.1");
        Assert.True(enemy._animator.GetBool("isDead"));
        Run("wait 1.3");
        Assert.Contains(enemy, All<Enemy>());
        Run("wait 0.2");
        Assert.DoesNotContain(enemy, All<Enemy>());
        Assert.DoesNotContain(enemy.gameObject, Game.enemyList);
        Assert.Equal(score, Game.score);
    }
}
