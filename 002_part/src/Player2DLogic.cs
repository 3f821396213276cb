using UnityEngine;

public class Player2DLogic : MonoBehaviour
{
    public int itemCounter = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
