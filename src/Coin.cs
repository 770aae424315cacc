/*
 * Hides the coin on any trigger contact and posts OnAddCoin through the Observer events.
 */
using UnityEngine;
using Observer;

public class Coin : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D coli)
    {
        gameObject.SetActive(false);
        this.PostEvent(EventID.OnAddCoin);
    }
}
