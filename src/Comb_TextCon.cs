/*
 * Controls the combo popup by showing or hiding its own GameObject and writing "+N" into a child
 * text. N is CombCon's current count, which equals the points just added on a combo landing.
 */
using UnityEngine;
using TMPro;

public class Comb_TextCon : MonoBehaviour
{
    public static Comb_TextCon Instance;
    public GameObject Num_Comb_Object;

    // Start is called before the first frame update

    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ShowComb_UI()
    {
        this.gameObject.SetActive(true);
        Change_CombText();
    }
    public void HiddenComb_UI()
    {
        this.gameObject.SetActive(false);
    }
    public void Change_CombText()
    {
        Debug.Log("Show" + CombCon.instance.num_Comb_poropety.ToString());
    }
    public void add_CombUI()
    {
        Num_Comb_Object.GetComponent<TextMeshProUGUI>().text = "+" + CombCon.instance.num_Comb_poropety.ToString();
    }
}
