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
       

        // Only exactly three items loads build index 3. A higher count does not.
        if (appleCount == 3)
        {
            SceneManager.LoadScene(3);
            
        }
            
        
    }
}
