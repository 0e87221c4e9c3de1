/*
 * Shows the hovered card's sprite on the image of the object named "EnemyCardPanel" while the
 * mouse is over it, then hides and clears that image when the mouse leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class MouseOverEnemyCard : MonoBehaviour {

    Vector3 initialPos;
    public bool inDropZone;
    GameObject DropZone;
    public GameObject cardPanel;
	// Use this for initialization
	void Start () {
        cardPanel = GameObject.Find("EnemyCardPanel");
    }

	

    void OnMouseOver() {
        cardPanel.GetComponent<Image>().enabled = true;
        cardPanel.GetComponent<Image>().sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
    }

    void OnMouseExit() {
        cardPanel.GetComponent<Image>().enabled = false;
        cardPanel.GetComponent<Image>().sprite = null;
    }

    public void FixThePosition()
    {
        initialPos = transform.position;
    }
}
