using UnityEngine.SceneManagement;
using UnityEngine;

public class Virtualizacion : MonoBehaviour
{
    public int numeroDeEscena = 1;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Expects the entering collider to carry PlayerMovement.
        PlayerMovement myColliderScript = collision.GetComponent<PlayerMovement>();
        int appleCount = myColliderScript.itemCount;
       

        // Three items or more load build index 3.
        if (appleCount >= 3)
        {
            SceneManager.LoadScene(3);
            
        }
            
        
    }
}
