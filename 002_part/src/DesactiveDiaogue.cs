using UnityEngine;
using UnityEngine.UI;

public class DesactiveDiaogue : MonoBehaviour
{
    public Text dialogo;
    public float deactiveTime = 3.0f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void Deactivate()
    {
        // Hides the text as well as this box.
        dialogo.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // OnEnable runs on every activation, so each showing hides again after deactiveTime
        // seconds.
        Invoke("Deactivate", deactiveTime);
    }
}
