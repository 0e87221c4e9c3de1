/*
 * Lets the player drag a card with the mouse and drop it in the drop zone. Trigger callbacks keep
 * inDropZone current. On release, the card is handed to the zone's posCard and locked in place
 * only if it is inside the zone and the zone is not complete; otherwise it returns to initialPos.
 * Hovering shows the card's sprite on the shared enemy card panel and rescales the card while it
 * can still move.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MouseDrag : MonoBehaviour {

    Vector3 initialPos;
    public bool inDropZone;
    GameObject DropZone;
    public GameObject cardPanel;
    private bool dragging;
    /// <summary>
    /// This is the depth passed to ScreenToWorldPoint, and it places the dragged card one world
    /// unit in front of the main camera.
    /// </summary>
    float distance = 1;
    bool movable = true;

    void Start () {
        movable = true;
        dragging = false;
        cardPanel = GameObject.Find("EnemyCardPanel");
        DropZone = GameObject.Find("DropZone");
        initialPos = transform.position;
 
	}

    void OnMouseDrag() {
        if (movable)
        {
            dragging = true;
            //we need to convert the mouse position from ScreenPos to World Pos
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 pos = Camera.main.ScreenToWorldPoint(mousePos);

            transform.position = pos;
        }

	}

    void OnMouseUp() {

        if (movable)
        {
            dragging = true;
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            posCard spaces = DropZone.GetComponent<posCard>();
            // Completeness is checked first, so a full zone sends the card back even when the card
            // is inside it.
            if (spaces.isComplete()|| (!inDropZone))
            {
                transform.position = initialPos;
            }
            else if (inDropZone == true) {
                // movable is cleared for good here, which also stops hover rescaling and any
                // further drags.
                movable = false;
                transform.position = Camera.main.ScreenToWorldPoint(mousePos);
                spaces.AddCard(gameObject);
            }
        }
    }


    void OnTriggerEnter2D(Collider2D dropZone) {
        if (dropZone.gameObject.tag == "DropZone") {
            inDropZone = true;
        }
    }

    void OnTriggerExit2D(Collider2D dropZone){
        if (dropZone.gameObject.tag == "DropZone")
        {
            inDropZone = false;
        }
    }

    void OnMouseOver() {
        cardPanel.GetComponent<Image>().enabled = true;
        cardPanel.GetComponent<Image>().sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
        if (movable) {
            if (!dragging)
            {
                transform.localScale = new Vector3(0.6f, 0.7f, 1);
            }
            else
            {
                transform.localScale = new Vector3(0.45f, 0.35f, 1);
            }
        }
    }

    void OnMouseExit() {
        cardPanel.GetComponent<Image>().enabled = false;
        cardPanel.GetComponent<Image>().sprite = null;
        dragging = false;
        if (movable) {
            transform.localScale = new Vector3(0.45f, 0.45f, 1);
            if (inDropZone)
            {
                transform.localScale = new Vector3(0.45f, 0.35f, 1);
            }
        }

    }
    /// <summary>
    /// Makes the card's current position the one it returns to after a rejected drop.
    /// </summary>
    public void FixThePosition()
    {
        initialPos = transform.position;
    }

    public void ForcedBackToHand()
    {
    }
}
