using UnityEngine;

public class AI_Item : MonoBehaviour
{
    AI_BolsaJugador jugador;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter (Collider otro)
    {
        // The Player object must carry AI_BolsaJugador for the pickup to count.
        if (otro.tag == "Player")
        {
            jugador = otro.GetComponent<AI_BolsaJugador>();
            jugador.Obteneritem(1);
            // Destroy takes effect at the end of the frame, so the log below still runs.
            Destroy(gameObject);
            Debug.Log("Emociones " + jugador.emocion);
        }
    }
}
