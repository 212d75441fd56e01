/*
 * Moves its object along a quadratic Bezier arc from its start position to a random point near x
 * 100 and y -3.6, then snaps it there. Start fixes the target, and Setuj_Bezijera builds the curve
 * and sets a speed factor from the clone's name. Update advances the curve parameter each frame
 * until the object is near the target or below y -3.72.
 */
using UnityEngine;

public class PadajPotion : MonoBehaviour
{
    float BezierTime;
    float ControllX, ControllY, CurveX, CurveY, StartX, StartY, EndX, EndY;
    private Vector3 Pocetna;
    float zPozicija;
    private float zoffset;
    
    bool skace;

    Transform tTrans;

    Vector3 krajnja_pozicija;
     
    float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.0f;

    void Start()
    {
        tTrans=transform;
             
        Pocetna = transform.position;

        // x is 100 ± 1 and y is -3.7 plus 0.06 to 0.15, so y lies between -3.64 and -3.55.
        krajnja_pozicija = new Vector3(100f + UnityEngine.Random.Range(-1f, 1f), -3.7f + UnityEngine.Random.Range(0.06f, 0.15f), 0f);
      

        Debug.Log("pocinje da skace na "+krajnja_pozicija);

        Setuj_Bezijera();
    }

    void Setuj_Bezijera()
    {
        BezierTime = 0.000f;

        StartX = tTrans.position.x;
        StartY = tTrans.position.y;
        EndX = krajnja_pozicija.x;
        EndY = krajnja_pozicija.y;

       // The divisor is between -1.7 and -1.3. With start x 0 and end x 100 the control x lands at
       // about 59 to 77. Control y sits above the start when the end is lower, e.g. start 0 and
       // end -3.6 give 2.4, so the path arcs upward first.
       ControllX = StartX + (StartX - EndX) / UnityEngine.Random.Range(-1.3f,-1.7f);
       ControllY = StartY + (StartY - EndY) / 1.5f;



        if (this.name == "Hrana0(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.4f;
        }
        else if (this.name == "Hrana1(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.5f;
        }
        else if (this.name == "Hrana2(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.7f;
        }
        else if (this.name == "Hrana3(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 2f;
        }





        skace = true;

    }

    void Update()
    {
        if (skace)
        {
            // The factor scales the parameter's speed: the default 1.0 covers the curve in about 1
            // s, and 2 in about 0.5 s. BezierTime is not capped at 1; the loop ends only through
            // the stop test below.
            BezierTime += normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace * Time.deltaTime;

            //koeficijenti za racunanje bezijerove krive
            CurveX = Mathf.Pow(1 - BezierTime, 2) * StartX + 2 * BezierTime * (1 - BezierTime) * ControllX + Mathf.Pow(BezierTime, 2) * EndX;
            CurveY = Mathf.Pow(1 - BezierTime, 2) * StartY + 2 * BezierTime * (1 - BezierTime) * ControllY + Mathf.Pow(BezierTime, 2) * EndY;

            // zPozicija is never assigned, so z stays 0, the same as the target's z.
            tTrans.position = new Vector3(CurveX, CurveY, zPozicija);


            // Ends within 0.15 of the target on both axes, or once y falls below -3.72, which is
            // under the lowest possible target y of -3.64. The position then snaps exactly to the
            // target.
            if ((Mathf.Abs(transform.position.x - krajnja_pozicija.x) < 0.15f && Mathf.Abs(transform.position.y - krajnja_pozicija.y) < 0.15f) ||
              transform.position.y < -3.72f)
            {
                Debug.Log("zavrsio skok");
                skace = false;
                transform.position = krajnja_pozicija;
            }




        }
    }



   
}
