using UnityEngine;

public class MovimientoBala : MonoBehaviour
{
    GameObject enemigo;
    AI_VidaEnemigo vidaenemigo;
    public float tiempovidabala;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The first call schedules removal tiempovidabala seconds after the bullet's first frame.
        // Later calls add no extra lifetime.
        Destroy(gameObject, tiempovidabala);
    }

    private void OnCollisionEnter(Collision otro)
    {
        // Only objects tagged Enemigo, which must carry AI_VidaEnemigo, take one life. Other hits
        // leave the bullet in flight.
        if (otro.gameObject.tag == "Enemigo")
        {
            vidaenemigo = otro.gameObject.GetComponent<AI_VidaEnemigo>();
            vidaenemigo.Quitarvida(1);
            Destroy(gameObject);
        }
    }
}
