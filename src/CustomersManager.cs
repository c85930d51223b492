/*
 * Spawns customers into free seats and matches served dishes against their orders. Update calls
 * CheckSpaceForCustomers while canCreateNewCustomer is set; CreateCustomer clears the flag and the
 * new customer sets it again once seated, so only one walks in at a time. Customers add themselves
 * to CurrentlyAvailableCustomers. OrderMatching removes them when their last order is served, and
 * ResetPointsForNext removes them when patience runs out. Coins, dishes, stars and departures are
 * tallied here and passed on to GameManagerScript and the UI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CustomersManager : MonoBehaviour
{

    public GameManagerScript _gameManage;
    public TutorialScript _tutorialScript;
    public UIControllerScript _UIControllerScript;


    public GameObject[] customersPrefs;
    public Vector3[] customersPoint;
    /// <summary>
    /// Parallel to customersPoint, where true marks a free seat; it needs at least as many entries
    /// as customersPoint.
    /// </summary>
    public bool[] availablePointsForCustomers;

    public bool canCreateNewCustomer;

    public bool unlimitedCustomers;

    public GameObject customersParent;

    /// <summary>
    /// Seat chosen by the latest checkSeatAvailablity call, read straight after by
    /// CheckSpaceForCustomers.
    /// </summary>
    public int EmptySeat;

    public int totalEarnedStars;

    public GameObject coinsParticles;
    public GameObject bottomAnchor;

    public List<CustomerControll> CurrentlyAvailableCustomers = new List<CustomerControll>();
    void Start() {
        // A value of -1 in the level table means no customer limit.
        if (GameManagerScript.Total_Customers[GameManagerScript.currentLevel - 1] == -1) {
            unlimitedCustomers = true;
        }
    }

    public void resetPointsForNewCustomers() {
        for (int i = 0; i < customersPoint.Length; i++) {
            if (availablePointsForCustomers[i] == false) {
                availablePointsForCustomers[i] = true;
            }
        }

        canCreateNewCustomer = true;
        CurrentlyAvailableCustomers.Clear();
    }



    /// <summary>
    /// Claims the lowest-index free seat as a side effect, marking it taken and storing it in
    /// EmptySeat. Returns false only when every seat is taken.
    /// </summary>
    bool checkSeatAvailablity() {
        for (int i = 0; i < customersPoint.Length; i++) {
            if (availablePointsForCustomers[i]) {
                availablePointsForCustomers[i] = false;
                EmptySeat = i;
                return true;
            }
        }
        return false;
    }

    void Update() {

        // During the tutorial, spawning ignores pause and waits for the tutorial to clear
        // customerBool; setting it true here allows one customer per tutorial step.
        if (PlayerPrefs.GetInt("TutorialDone") == 0)
        {
            if (!_tutorialScript.customerBool && canCreateNewCustomer)
            {
                _tutorialScript.customerBool = true;
                CheckSpaceForCustomers();
            }

           
        }

        else if (!GameManagerScript.PauseGameplay && canCreateNewCustomer)
        {

                CheckSpaceForCustomers();
           
        }

    }

    public void setCustomersText()
    {
        _UIControllerScript.setCustomersServe();
    }

    void CheckSpaceForCustomers()
    {


        if (checkSeatAvailablity())
        {
            // With a limit, a customer is created only while customersCount is positive.
            if (unlimitedCustomers)
            {
                CreateCustomer(EmptySeat);
            }

            else if (_gameManage.customersCount > 0)
            {
                CreateCustomer(EmptySeat);
            }
        }
    }


    public void customerHandleCount()
    {
        _gameManage.customerHandle += 1;
    }

    /// <summary>
    /// Called by each customer just before it is destroyed. Every departure counts toward
    /// customerServe; with a limit, the level is checked once LeaveCustomersCount reaches zero.
    /// </summary>
    public void IsLastCustomerLeave()
    {
        _gameManage.customerServe += 1;
        if (!unlimitedCustomers) {
            _gameManage.LeaveCustomersCount -= 1;
            if (_gameManage.LeaveCustomersCount == 0) {
                _gameManage.checkLevelInfo();
            }
        }
    }

    public void starsADD(int value) {
        totalEarnedStars += value;
    }


    /// <summary>
    /// Spawns at x -10; SetParent with false keeps those values as local coordinates under
    /// customersParent. The fields are set after Instantiate but before the customer's Start, which
    /// reads customerPatience.
    /// </summary>
    void CreateCustomer(int seatIndex) {
        canCreateNewCustomer = false;
        GameObject customerPrefab = customersPrefs[Random.Range(0, customersPrefs.Length)];
        Vector3 posTo = customersPoint[seatIndex];
        int xPos = -10;
        GameObject customer = Instantiate(customerPrefab, new Vector3(xPos, 2, 0), Quaternion.Euler(0, 0, 0));
        customer.transform.SetParent(customersParent.transform, false);
        CustomerControll customerControll = customer.GetComponent<CustomerControll>();
        customerControll.mySeat = seatIndex;
        customerControll.destination = posTo;
        customerControll.customerPatience = GameManagerScript.Customer_Available_time[GameManagerScript.currentLevel - 1];

    }

    /// <summary>
    /// Used when patience runs out with no lose setting: frees the seat and drops the customer from
    /// matching.
    /// </summary>
    public void ResetPointsForNext(int current_seat, CustomerControll _customerControll) {
        availablePointsForCustomers[current_seat] = true;
        CurrentlyAvailableCustomers.Remove(_customerControll);
    }

    /// <summary>
    /// After 0.3 s it places coin particles one unit below the customer. After another 0.3 s it
    /// hides the sprite, plays the child particle system and destroys the object a second later.
    /// </summary>
    IEnumerator coinsAnim(Vector3 customerPos) {
        yield return new WaitForSeconds(0.3f);
        GameObject coins_par = Instantiate(coinsParticles);
        coins_par.transform.SetParent(bottomAnchor.transform, false);
        coins_par.transform.localPosition = new Vector3(customerPos.x, customerPos.y - 1, 0);
        yield return new WaitForSeconds(0.3f);
        coins_par.GetComponent<SpriteRenderer>().enabled = false;
        coins_par.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
        Destroy(coins_par, 1.0f);

    }

    /// <summary>
    /// Gives the dish to the first seated customer, in list order, who holds an order with this
    /// recipe ID, and returns true; returns false if nobody matches. A customer's last order sends
    /// them away through ServeDone and frees their seat; otherwise only that order is removed.
    /// Returning right after a removal keeps the loops from reading shifted indices.
    /// </summary>
    public bool OrderMatching(int order_match, GameObject obj) {
        for (int i = 0; i < CurrentlyAvailableCustomers.Count; i++) {
            int max = CurrentlyAvailableCustomers[i].ordersList.Count;
            for (int a = 0; a < max; a++) {
                if (CurrentlyAvailableCustomers[i].isOnSeat) {
                    if (CurrentlyAvailableCustomers[i].ordersList[a] == order_match) {

                        obj.SetActive(true);

                        coinsCount(CurrentlyAvailableCustomers[i].ordersList[a]);
                        ServeDishesADD();

                        if (max == 1) {
                            int targetOrderId = CurrentlyAvailableCustomers[i].orderIndex[a];
                            GameObject order_item = CurrentlyAvailableCustomers[i].orderItems[targetOrderId].gameObject;
                            StartCoroutine(disableOrders(order_item, obj));

                            iTween.MoveTo(obj.gameObject, iTween.Hash("time", 0.2f, "position", order_item.transform.position, "easeType", iTween.EaseType.easeInSine, "islocal", false));


                            CurrentlyAvailableCustomers[i].ServeDone();

                            if (GameManagerScript.Target_Coins[GameManagerScript.currentLevel - 1] != -1) {
                                StartCoroutine(coinsAnim(CurrentlyAvailableCustomers[i].transform.localPosition));
                            }

                            // The seat is read before RemoveAt, so it comes from the served
                            // customer.
                            int current_seat = CurrentlyAvailableCustomers[i].mySeat;
                            availablePointsForCustomers[current_seat] = true;
                            CurrentlyAvailableCustomers.RemoveAt(i);

                        }
                        else {
                            if (GameManagerScript.Target_Coins[GameManagerScript.currentLevel - 1] != -1) {
                                StartCoroutine(coinsAnim(CurrentlyAvailableCustomers[i].transform.localPosition));
                            }

                            int targetOrderId = CurrentlyAvailableCustomers[i].orderIndex[a];
                            GameObject order_item = CurrentlyAvailableCustomers[i].orderItems[targetOrderId].gameObject;
                            iTween.MoveTo(obj.gameObject, iTween.Hash("time", 0.3f, "position", order_item.transform.position, "easeType", iTween.EaseType.easeInSine, "islocal", false));

                            StartCoroutine(disableOrders(order_item, obj));

                            // Both lists drop the same index, so the remaining IDs keep their
                            // orderItems slots.
                            CurrentlyAvailableCustomers[i].ordersList.RemoveAt(a);
                            CurrentlyAvailableCustomers[i].orderIndex.RemoveAt(a);

                        }
                        return true;
                    }
                }
            }

        }

        return false;
    }

    /// <summary>
    /// The 0.2 s wait matches the flight tween, so the order icon disappears as the dish arrives.
    /// </summary>
    IEnumerator disableOrders(GameObject order_item, GameObject anim_item) {
        yield return new WaitForSeconds(0.2f);
        order_item.SetActive(false);
        yield return new WaitForSeconds(0.05f);
    }

    /// <summary>
    /// Looks up the recipe price for the current category, or 0 for any other, and adds a quarter
    /// as tip with integer division. A price of 10 gives tip 2 and 12 coins; a price of 3 gives tip
    /// 0.
    /// </summary>
    void coinsCount(int RecipeID) {

        int eachCoins = 0;

        if (GameManagerScript.categoryNum == 1)
        {
            eachCoins = _gameManage.RecipeCoins(RecipeID);
        }
        else if (GameManagerScript.categoryNum == 2)
        {
            eachCoins = _gameManage.RecipeCoinsCategory2(RecipeID);
        }

        else if(GameManagerScript.categoryNum == 3)
        {
            eachCoins = _gameManage.RecipeCoinsCategory3(RecipeID);
        }

        int tip = eachCoins / 4;

        int finalCoins = eachCoins + tip;

        _gameManage.CoinsWithOutTip += eachCoins;

        _gameManage.CoinTips += tip;

        GameManagerScript.coinsInLevels += finalCoins;

        _UIControllerScript.setCoinsEarned(GameManagerScript.coinsInLevels);
    }

    void ServeDishesADD() {
        _gameManage.serveDishesInLevels += 1;
        _UIControllerScript.setServeDishesText(_gameManage.serveDishesInLevels);
    }

    public void LikesCustomersADD() {
        _gameManage.checkLikesCustomers();
    }

    public void loseCustomersADD(Vector3 hintPosition) {
        _gameManage.LoseCustomersCount += 1;
        _gameManage.LoseCustomersLevelFailed(hintPosition);
    }
    /// <summary>
    /// Asks every listed customer to leave, without removing them from the list.
    /// </summary>
    public void leaveCustomers() {
        for (int i = 0; i < CurrentlyAvailableCustomers.Count; i++) {
            CurrentlyAvailableCustomers[i].LeaveNow();
        }
    }
    public void tutorialJuice() {
        _gameManage.strawberryJuiceStart();
    }
}
