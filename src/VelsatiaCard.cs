/*
 * When ActivateCard is called, spawns a random prefab from picture at the player's position, then
 * a coroutine waits 2 seconds and destroys both that instance and the card object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VelsatiaCard : MonoBehaviour
{
    GameObject _player;
    public GameObject[] picture;
    GameObject _instPic;

    private void Awake()
    {
        _player = FindAnyObjectByType<PlayerMovement>().gameObject;
    }

    public void ActivateCard()
    {
        int whichPic = Random.Range(0, picture.Length);

        _instPic = Instantiate(picture[whichPic], _player.transform.position, Quaternion.identity);
        // The coroutine runs on this card, so the card object has to stay active for the 2 seconds
        // for the cleanup to run.
        StartCoroutine(waiter());
           
    }

    IEnumerator waiter()
    {
        yield return new WaitForSeconds(2f);
        Destroy(_instPic);
        Destroy(gameObject);

    }
}
