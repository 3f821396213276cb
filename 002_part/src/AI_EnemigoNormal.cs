/*
 * Spins the enemy about its Y axis until it sees the object tagged Player, then turns toward that
 * object and moves toward a point offset from it. Sight is checked by verjugador each frame, and
 * the spin direction is re-rolled every nuevogiro seconds.
 */
using UnityEngine;

public class AI_EnemigoNormal : MonoBehaviour
{
    public Light pruebaluz;
    public float vision;
    public LayerMask obstaculos;
    public float angulovision;
    public float velocidad_rotacion;
    public Vector3 Girobusqueda;
    public Transform jugador;
    private float sentidogiro = -1;
    public float velocidadgiro;
    public float tiempo;
    public float nuevogiro;
    public GameObject eljugador;
    public Vector3 posjugador;
    public float distanciajugador;
    public float velocidadmovimiento;

    // Start is called before the first frame update
    void Start()
    {
        // An object tagged Player must be in the scene.
        jugador = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        Giraraleatorio();
        tiempo += Time.deltaTime;
        if (tiempo >= nuevogiro)
        {
            // The integer overload returns -2, -1, 0 or 1. A 0 becomes 0.5 so the spin never
            // stops, which gives -2, -1, 0.5 or 1 times velocidadgiro.
            sentidogiro = Random.Range(-2, 2);
            if (sentidogiro == 0)
            {
                sentidogiro = 0.5f;
            }
            tiempo = 0;
        }
        if (verjugador())
        {
            Vector3 direccion = Vector3.RotateTowards(transform.forward,
            jugador.position - transform.position,
            Time.deltaTime * velocidad_rotacion, 1);
            transform.rotation = Quaternion.LookRotation(direccion);
            Perseguir();
        }
        else
        {
            if (tiempo >= nuevogiro)
            {
                Giraraleatorio();               
                tiempo = 0;
            }
        }

        Debug.DrawRay(transform.position, transform.forward * vision);
    }

    bool verjugador()
    {
        // The player counts as seen only if three things hold: it is nearer than vision, it lies
        // within half of angulovision from forward (90 gives 45 degrees each side), and no
        // collider on the obstaculos layers blocks the line to it.
        if (Vector3.Distance(transform.position, jugador.position) < vision) 
        {
            Vector3 Direccion = (jugador.position - transform.position).normalized;
            float Angulo = Vector3.Angle(transform.forward, Direccion);
            if (Angulo < angulovision / 2) 
            {
                if (!Physics.Linecast(transform.position, jugador.position, obstaculos))
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void Giraraleatorio()
    {
        transform.Rotate(new Vector3(0 * Time.deltaTime * velocidadgiro * sentidogiro,
               1 * Time.deltaTime * velocidadgiro * sentidogiro, 0 * Time.deltaTime *
               velocidadgiro * sentidogiro));
    }

    public void Perseguir()
    {
        jugador = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        // The target is the player's position minus 10 on x and z, so the enemy heads for that
        // corner point rather than for the player.
        transform.position = Vector3.MoveTowards(transform.position, jugador.position - new Vector3(10, 0, 10), Time.deltaTime *
            velocidadmovimiento);
    }
}
