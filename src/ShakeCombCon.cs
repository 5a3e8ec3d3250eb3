/*
 * Owns the score UI. Start resets the score text to 0 and places the combo text at its start
 * position. PunchShake_PointUI bounces the score with a DOTween punch, and Move_CombText slides
 * the combo text right as CombCon's score gains digits.
 */
using TMPro;
using UnityEngine;
using DG.Tweening;

public class ShakeCombCon : MonoBehaviour
{

    public static ShakeCombCon instance;
    public GameObject PunchObject;
    public float force;
    public float time;
    public int sindou;
    public float range;
    private int Point;
    private int getpoint = 4;
    private int nowPointDigit;
    public TextMeshProUGUI Point_Text;

    public GameObject Comb_TextMesh;
    private Vector3 firstPos_CombText = new Vector3(400, 50, 0);
    private float movePos_CombText = 60;
    // Start is called before the first frame update
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {

        Point = 0;
        nowPointDigit = 0;
        Point_Text.text = "0";
        Comb_TextMesh.GetComponent<RectTransform>().anchoredPosition = firstPos_CombText;

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void PunchShake_PointUI()
    {
        // force scales the punch, time is its duration, and sindou and range are passed to
        // DOPunchScale as vibrato and elasticity.
        PunchObject.transform.DOPunchScale(Vector3.one * force, time, sindou, range);

    }
    public void Move_CombText()
    {
        Comb_TextMesh.GetComponent<RectTransform>().anchoredPosition += 
            new Vector2(movePos_CombText, 0);
    }
}
