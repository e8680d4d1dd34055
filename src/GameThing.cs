/*
 * Runs the wave loop and the HUD: whenever enemyList is empty it spawns a new wave, plays one
 * random clip and raises each enemy count by one, and it rewrites the score and wave texts every
 * frame. Enemies report their death through RemoveFromList and add to score directly. Releasing
 * Escape loads the IntroScreen scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using System;

public class GameThing : MonoBehaviour
{
    public List<GameObject> enemyList = new List<GameObject>();
    /// <summary>
    /// Negative counts skip their spawn loops, so spawns 1 to 4 bring only snails (1, 2, 3, 4);
    /// pigs first appear on spawn 5 with one, and penguins on spawn 7 with one.
    /// </summary>
    int snailNum = 1, pigNum = -3, penguinNum = -5;
    float xSpawn, ySpawn;
    public GameObject snail, pig, penguin;


    public AudioSource audioSource;
    public AudioClip[] audioClips;
    public TextMeshProUGUI scoreText;
    public int score;

    public TextMeshProUGUI waveText;
    public int waveNumber;

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            SceneManager.LoadScene("IntroScreen");
        }
        // Counts are raised after spawning, so each wave uses the values from before its own
        // increment.
        if (enemyList.Count == 0)
        {
            SpawningEnemies();
            AudioClip clip = audioClips[UnityEngine.Random.Range(0, audioClips.Length)];
            audioSource.PlayOneShot(clip);
            waveNumber += 1;
            snailNum += 1;
            pigNum += 1;
            penguinNum += 1 ;
        }

        scoreText.text = "Score: " + score.ToString();
        waveText.text = "Wave: " + waveNumber.ToString();
    }

    void SpawningEnemies()
    {
        for (int i = 0; i < snailNum; i++)
        {
            // The integer Range overload excludes its maximum, so positions are whole numbers with
            // x in -12..13 and y in -20..17.
            xSpawn = UnityEngine.Random.Range(-12,14);
            ySpawn = UnityEngine.Random.Range(-20, 18);
            GameObject snails = Instantiate(snail, new Vector3(xSpawn, ySpawn, 0), Quaternion.identity);
            enemyList.Add(snails);
        }
        for (int i = 0; i < pigNum; i++)
        {
            xSpawn = UnityEngine.Random.Range(-12, 14);
            ySpawn = UnityEngine.Random.Range(-20, 18);
            GameObject pigs = Instantiate(pig, new Vector3(xSpawn, ySpawn, 0), Quaternion.identity);
            enemyList.Add(pigs);
        }
        for (int i = 0; i < penguinNum; i++)
        {
            xSpawn = UnityEngine.Random.Range(-12, 14);
            ySpawn = UnityEngine.Random.Range(-20, 18);
            GameObject penguins = Instantiate(penguin, new Vector3(xSpawn, ySpawn, 0), Quaternion.identity);
            enemyList.Add(penguins);
        }

    }

    public void RemoveFromList(GameObject enemy)
    {
        // Removing the last enemy makes the count zero, which starts the next wave on a later
        // Update.
        enemyList.Remove(enemy);
    }

}
