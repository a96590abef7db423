/*
 * Pauses the hoMove path follower on the parent while the player or a traffic vehicle is inside
 * this trigger, and resumes it 2 seconds after the last one leaves.
 */
using UnityEngine;

public class TrafficController : MonoBehaviour {

    public hoMove ho_move;
    SoundController soundController;
    /// <summary>
    /// Number of player or traffic colliders currently inside; a vehicle with two such colliders
    /// counts twice.
    /// </summary>
    int inside;
	void Start () {
soundController=	FindObjectOfType<SoundController>();
        ho_move = gameObject.transform.parent.GetComponent<hoMove>();
    }
	void  OnTriggerEnter(Collider coll )
    {
        if(coll.gameObject.tag.Equals("Player")|| coll.gameObject.tag.Equals("TrafficVehicle"))
        {
            print(" Traffic enter Collider with  Player");
            if (soundController != null)
            {
                soundController.TrafficSound();
            }
            inside++;
            // Each entry cancels any pending resume, so a vehicle arriving during the 2 s wait
            // keeps the traffic paused.
            CancelInvoke("Delay");
            ho_move.Pause();
        }
        print(" Traffic enter Collider with ....");
    }
    void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag.Equals("Player")|| coll.gameObject.tag.Equals("TrafficVehicle"))
        {
            print(" Traffic exit collision with Player");
            // Resume is delayed by 2 seconds once nothing is left inside; a new enter cancels it.
            if (--inside == 0)
            Invoke("Delay",2f);
        }
    }
    void Delay()
    {
        ho_move.Resume();
    }


}
