/*
 * Shows an NPC's dialogue when space is pressed within its 2D trigger and plays a sound through
 * SoundManager. An NPC tagged "item" also adds one to the player's PlayerMovement.itemCount, which
 * Virtualizacion reads to open scene 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class NPCLogic : MonoBehaviour
{
    public Image dialogueBox;
    public Text dialogue;
    public string texto01;
    public bool isClose = false;
    public GameObject simboloDelItem;
    public AudioClip DialogueSound;
    public GameObject player;
    PlayerMovement contador;
    bool itemDado = false;
    // Start is called before the first frame update
    void Start()
    {
        // player must be assigned and must carry a PlayerMovement.
        contador = player.GetComponent<PlayerMovement>();
    }

    // Update is called once per frame
    void Update()
    {
        if(isClose == true)
        {
            if (Input.GetKeyDown("space"))
            {
                SoundManager.GetInstancia().playSFX(DialogueSound);
                print("se envio sonido");
                dialogue.text = texto01;
                dialogue.gameObject.SetActive(true);
                dialogueBox.gameObject.SetActive(true);
                // Only NPCs tagged "item" give an item, and only once.
                if(tag == "item" && !itemDado)
                {
                    simboloDelItem.gameObject.SetActive(true);
                    contador.itemCount++;
                    itemDado = true;
                }
            }
         
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Any 2D collider entering or leaving sets isClose, not only the player's.
        isClose = true;    
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        isClose = false;
    }
}
