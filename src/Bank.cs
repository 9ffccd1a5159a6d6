/*
 * Creates the bank as a Hand named Bank with 200000 starting money.
 */
using UnityEngine;

public class Bank : Hand
{
    private void Awake() {
        SetName("Bank");
        SetMoney(200000);
    }
}
