using UnityEngine.SceneManagement;
using UnityEngine;

public class AvanzarEscena : MonoBehaviour
{
    public int escenaACargar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("space"))
        {
            // The index follows the Build Settings scene order.
            SceneManager.LoadScene(escenaACargar);
        }
    }
}
