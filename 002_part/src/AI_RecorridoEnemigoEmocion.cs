using UnityEngine.AI;
using UnityEngine;

/// <summary>
/// Patrols the objetivo_recorrido points through a NavMeshAgent and chases while the Player is
/// inside its trigger. The trigger callbacks set jugador, and each Update calls either Recorrido or
/// Perseguir depending on it.
/// </summary>
public class AI_RecorridoEnemigoEmocion : MonoBehaviour
{
    public Transform[] objetivo_recorrido;
    public float llegada;
    public float velocidad_rotacion;
    public float tiempo;
    private NavMeshAgent navegador;
    public Vector3 lugar;
    public Vector3 milugar;
    public int contador = 0;
    public int nuevolugar = 2;
    public GameObject eljugador;
    public Vector3 posjugador;
    public float distanciajugador;
    public bool jugador = false;
    // Start is called before the first frame update
    void Start()
    {
        // The same object must carry a NavMeshAgent.
        navegador = gameObject.GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!jugador)
        {
            Recorrido();
        }
        else
        {
            Perseguir();
        }
        

    }
    public void Recorrido()
    {
        Vector3 direccion = Vector3.RotateTowards(transform.forward,
            objetivo_recorrido[contador].position - transform.position,
            Time.deltaTime * velocidad_rotacion, 1);
        // The facing is turned by hand here, on top of the agent's own steering.
        transform.rotation = Quaternion.LookRotation(direccion);
        float Distancia = Vector3.Distance(objetivo_recorrido[contador].position, transform.position);
        float hmove = objetivo_recorrido[contador].position.x;
        float vmove = objetivo_recorrido[contador].position.z;
        // The destination keeps the waypoint's x and z but uses the enemy's own height. The check
        // above uses the full 3D distance, so llegada must allow for any height gap.
        lugar = new Vector3(hmove, gameObject.transform.position.y, vmove);
        navegador.SetDestination(lugar);

        if (Distancia <= llegada)
        {
            contador++;
        }
        if (contador >= objetivo_recorrido.Length)
        {
            contador = 0;
        }
    }
   public void Perseguir()
    {
        eljugador = GameObject.FindGameObjectWithTag("Player");
        // The target is shifted by distanciajugador on both x and z, at the enemy's height; with 2
        // and the player at (10, 0, 5) it is (8, y, 3).
        posjugador = new Vector3(eljugador.transform.position.x- distanciajugador, transform.position.y, eljugador.transform.position.z-
            distanciajugador);
        navegador.SetDestination(posjugador);
    }

    void OnTriggerEnter(Collider otro)
    {
        if (otro.tag == "Player")
        {
            jugador = true;
        }
    }
    void OnTriggerExit (Collider otro)
    {
        if (otro.tag == "Player")
        {
            // Only the Player leaving ends the chase.
            jugador = false;
        }
    }
}
