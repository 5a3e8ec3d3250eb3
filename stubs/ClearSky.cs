// Stand-in for the ClearSky character controller package: only the life count that the scripts use.
using UnityEngine;

namespace ClearSky
{
    public class DemoCollegeStudentController : MonoBehaviour
    {
        public int playerLife = 3;
    }
}
