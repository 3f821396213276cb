/*
 * Checks every frame whether vidaenemigo is zero or below and removes the enemy if so. Type 1
 * leaves an "Emocion" prefab from Resources at its position, type 2 leaves nothing, and any other
 * type stays alive.
 */
using UnityEngine;

public class AI_VidaEnemigo : MonoBehaviour
{
    public int tipoenemigo;
    public int vidaenemigo;
    GameObject emocion;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       Morir();
    }

    void Morir()
    {
        if (vidaenemigo <= 0)
        {
            if (tipoenemigo == 1)
            {
                GameObject emotion;
                emocion = Resources.Load("Emocion") as GameObject;
                emotion = Instantiate(emocion) as GameObject;
                emotion.transform.position = transform.position;
                Destroy(gameObject);
            }
            if (tipoenemigo == 2)
            {
                Destroy(gameObject);
            }
        }
    }

    public void Quitarvida(int dano)
    {
        // Health may drop below zero; 1 hit by MovimientoBala for 1 gives 0, and the next Update
        // removes the enemy.
        vidaenemigo = vidaenemigo - dano;
    }
    public void Ganarvida(int dano)
    {
        vidaenemigo = vidaenemigo + dano;
    }
}
