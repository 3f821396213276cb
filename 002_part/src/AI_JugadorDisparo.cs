/*
 * Fires the "SoulStrike" prefab from Resources when R is pressed, at most once every
 * tiempoentredisparos seconds.
 */
using UnityEngine;

public class AI_JugadorDisparo : MonoBehaviour
{
    GameObject prefabricado;
    public float velocidadbala;
    public float tiempoentredisparos;
    private float tiemposalida;
    // Start is called before the first frame update
    void Start()
    {
        prefabricado = Resources.Load("SoulStrike") as GameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time >= tiemposalida)
        {
            // A press during the cooldown is dropped, not queued.
            if (Input.GetKeyDown(KeyCode.R))
            {
                GameObject tmpChar;
                tmpChar = Instantiate(prefabricado) as GameObject;
                tmpChar.transform.position = transform.position;
                Rigidbody tmpRB = tmpChar.GetComponent<Rigidbody>();
                // The velocity is forward scaled by velocidadbala plus a fixed unit up and a fixed
                // unit left; at 10 it is (-1, 1, 10) in the object's own axes.
                tmpRB.velocity = transform.up - transform.right + transform.forward * velocidadbala;
                tiemposalida = Time.time + tiempoentredisparos;
            }
        }
    }
}
