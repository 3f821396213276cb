/*
 * Walks the object through the objetivo_recorrido points in a loop, turning toward the current one
 * at velocidad_rotacion radians per second and moving at velocidad units per second.
 */
using UnityEngine;

public class AI_CaminataEnemigoconEmocion : MonoBehaviour
{
    public Transform[] objetivo_recorrido;
    public float velocidad;
    public float llegada;
    public float velocidad_rotacion;
    private int contador = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 direccion = Vector3.RotateTowards(transform.forward,
            objetivo_recorrido[contador].position - transform.position,
            Time.deltaTime * velocidad_rotacion, 1);
        transform.rotation = Quaternion.LookRotation(direccion);
        // The distance is taken before the move. Within llegada the next point is chosen, and
        // after the last one it wraps to 0. The array needs at least one entry.
        float Distancia = Vector3.Distance(objetivo_recorrido[contador].position, transform.position);

        transform.position = Vector3.MoveTowards(transform.position,
            objetivo_recorrido[contador].position, Time.deltaTime * velocidad);

        if (Distancia <= llegada)
        {
            contador++;
        }
        if (contador >= objetivo_recorrido.Length)
        {
            contador = 0;
        }
    }
}
