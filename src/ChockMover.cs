using System.Collections;
using UnityEngine;

public class ChockMover : MonoBehaviour {
    private Animator anim;
    public GameObject[] threadLine; 
    public Sprite[] sp;
    public float[] time_Array;

    public GameObject next;

    int i;
    bool canPush = true;

    void Start(){
        anim = GetComponent<Animator>();
    }

    void OnMouseDrag(){ 
		// A new push starts only after the current clip has played through and no transition is
		// running, and none after the fourth.
		if (canPush && anim.GetCurrentAnimatorStateInfo (0).normalizedTime > 1 && !anim.IsInTransition (0)) {
			anim.SetTrigger ("Push" + i);
			StartCoroutine (Delay (time_Array [i]));
			i++;
			GetComponent<AudioSource> ().Play ();
		}

        // Four pushes finish the stage. The object is removed half a second after the last push's
        // time has passed. canPush makes this run once.
        if (i == 4 && canPush) {
            canPush = false;
            next.GetComponent<BoxCollider2D>().enabled = true;
            next.GetComponent<Animator>().enabled = true;
            StartCoroutine(Dest(time_Array[i - 1] + 0.5f));
        }
    }

    IEnumerator Delay(float timer){
        yield return new WaitForSeconds(timer);
        // i was advanced when the push began, so i - 1 is the most recent push.
        threadLine[i - 1].GetComponent<SpriteRenderer>().sprite = sp[i - 1];
        GetComponent<AudioSource>().Stop();
    }

    IEnumerator Dest(float timer) {
        yield return new WaitForSeconds(timer);
        Instantiate(Resources.Load("Perfect"));
        Destroy(transform.gameObject);
    }


}
