/*
 * Scores landings: each frame that isLanding reports a landing while grounded, this component
 * raises a combo counter, adds points, and triggers the score punch, combo text, particles and
 * sounds through the other singletons. Start calls Initialize_Comb, which sets the counter to zero
 * and hides the combo popup. The first landing scores 1 point. Later landings score the raised
 * count, which is capped at MaxComb. addPoint keeps a running total and its digit count, and
 * shifts the combo text through ShakeCombCon whenever the total gains a digit.
 */
using UnityEngine;
using TMPro;

public class CombCon : MonoBehaviour
{
    public static CombCon instance;
    private int num_Comb;
    private int MaxComb = 5;
    private int nowPoint;
    /// <summary>
    /// Holds the number of digits in nowPoint minus one, used to detect when the score text grows
    /// wider.
    /// </summary>
    private int nowPointDigit;
    public AudioSource audioSource;
    // Start is called before the first frame update

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        Debug.Log("COmbo start");
        Initialize_Comb();
    }

    // Update is called once per frame
    void Update()
    {
        // Worked sequence: successive landings add 1, 2, 3, 4 and 5 points, then 5 on every
        // further landing, because once num_Comb reaches MaxComb the counter stops rising.
        if (isLanding.instance.Land_Once && isLanding.instance.isGrounded())
        {
            Debug.Log("isGround");
            if (IsContinuous() == false)
            {
                Debug.Log("First");
                num_Comb += 1;
                addPoint(1);
                First_Comb();
                audioSource.PlayOneShot(showPaticleCon.instance.LandSounds[0]);
            }
            else
            {
                ShakeCombCon.instance.PunchShake_PointUI();
                Comb_TextCon.Instance.ShowComb_UI();
                // This check runs before any increment, so the count never climbs past MaxComb.
                if (IsOverLimit())
                {
                    Debug.Log("Over");
                    addPoint(num_Comb);
                    Comb_TextCon.Instance.add_CombUI();
                    showPaticleCon.instance.ParticleObjects[1].GetComponent<ParticleCon>().showParticle();
                    audioSource.PlayOneShot(showPaticleCon.instance.LandSounds[2]);
                    showPaticleCon.instance.ParticleObjects_background[1].GetComponent<ParticleCon>().showParticle();
                }
                else if (IsContinuous())
                {
                    
                    Debug.Log("Comb");
                    num_Comb += 1;
                    addPoint(num_Comb);
                    Multiply_Comb();
                    Comb_TextCon.Instance.add_CombUI();
                    showPaticleCon.instance.ParticleObjects[0].GetComponent<ParticleCon>().showParticle();
                    showPaticleCon.instance.ParticleObjects_background[0].GetComponent<ParticleCon>().showParticle();
                    audioSource.PlayOneShot(showPaticleCon.instance.LandSounds[1]);

                }


            }

        }

    }
    public void Initialize_Comb()
    {

        num_Comb = 0;
        isLanding.instance.Initialize_land();
        Comb_TextCon.Instance.HiddenComb_UI();
    }
    public void First_Comb()
    {

    }
    public void Multiply_Comb()
    {
    }
    public void End_Comb()
    {
        num_Comb = 0;
        nowPoint = 0;
        nowPointDigit = 0;

    }

    public void addPoint(int getPoint)
    {

        nowPoint += getPoint;
        // Log10 truncated to int gives the digit count minus one. Going from 9 to 12 turns it into
        // 1, so the combo text shifts once and the stored digit count catches up by one.
        if (nowPointDigit != (int)Mathf.Log10(nowPoint))
        {
            ShakeCombCon.instance.Move_CombText();
            nowPointDigit += 1;
        }

        ShakeCombCon.instance.Point_Text.text = nowPoint.ToString();

    }

    private bool IsContinuous()
    {
        if (num_Comb == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public int num_Comb_poropety { get { return num_Comb; } }
    private bool IsOverLimit()
    {
        if (num_Comb >= MaxComb)
        {
            return true;
        }
        else
        {
            return false;

        }
    }
}
