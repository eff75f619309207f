/*
 * Recalculates monthly income once, when this component first starts.
 */
using UnityEngine;
using AC;

public class TurnAdvance : MonoBehaviour
{
    void Start()
    {
        MonthlyIncomeManager.instance.CalculateMonthlyIncome();
    }
}
