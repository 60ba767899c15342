/*
 * Reads the saved car choice and activates only the matching one of the three car objects when the
 * scene starts.
 */
using UnityEngine;

public class DataImplementer : MonoBehaviour
{
    public GameObject MainCar;
    public GameObject PlayerCar1;
    public GameObject PlayerCar2;
    public int carSelect;

    void Start()
    {
        // GetInt returns 0 when "CarNo" was never saved, so no branch runs and all three cars keep
        // their active states from the scene.
        carSelect = PlayerPrefs.GetInt("CarNo");

        if (carSelect == 1)
        {
            MainCar.SetActive(true);
            PlayerCar1.SetActive(false);
            PlayerCar2.SetActive(false);
        }
        else if (carSelect == 2)
        {
            PlayerCar1.SetActive(true);
            PlayerCar2.SetActive(false);
            MainCar.SetActive(false);
        }
        else if (carSelect == 3)
        {
            PlayerCar1.SetActive(false);
            PlayerCar2.SetActive(true);
            MainCar.SetActive(false);
        }
    }
}
