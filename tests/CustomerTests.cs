/*
 * Checks how customers arrive, sit, order, lose patience and leave, and how serving one through
 * OrderMatching is scored in stars, likes and counters. Each test opens a level through the
 * LevelTest base, then runs frames, fixed spans of simulated time, or RunUntil to reach a chosen
 * patience or seating before acting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Customers, and the rules of their orders, stars and likes.
public class CustomerTests : LevelTest
{
    [Fact]
    public void CustomersWalkInOneAtATimeOrderWithinLimitsTurnAngryAndLeaveWhenPatienceEnds()
    {
        Open(11);
        EngineHost.Frame();
        CustomerControll first = cm.CurrentlyAvailableCustomers.Single();
        // At 1.2 s the first customer is still walking; by 1.3 s it is seated near x = −5.
        EngineHost.Run(1.2f);
        Assert.True(cm.CurrentlyAvailableCustomers.Count == 1 && !first.isOnSeat);
        EngineHost.Run(0.1f);
        Assert.True(first.isOnSeat);
        Assert.InRange(first.transform.position.x, -5f, -4.92f);
        Assert.Equal("6", ui.TopBarCustomersText.text);
        EngineHost.Run(0.04f);
        Assert.Equal(1, cm.CurrentlyAvailableCustomers[1].mySeat);
        RunUntil(() => cm.CurrentlyAvailableCustomers.All(c => c.isOnSeat) && cm.CurrentlyAvailableCustomers.Count == 3);
        EngineHost.Run(1);
        Assert.Equal(3, cm.CurrentlyAvailableCustomers.Count);
        // Each customer orders one or two dishes, all from recipes 1 to 7 at this level.
        Assert.All(cm.CurrentlyAvailableCustomers, c => Assert.True(c.ordersList.Count is >= 1 and <= 2 && c.ordersList.All(o => o >= 1 && o <= 7)));

        Animator body = first.transform.GetChild(0).GetComponent<Animator>();
        RunUntil(() => body.triggers.Count > 0);
        Assert.Equal("Angry", body.triggers.Single());
        // Anger comes while patience is still between 9.95 and 10, and the patience bar turns red.
        Assert.InRange(first.currentCustomerPatience, 9.95f, 10f);
        Assert.Equal(Color.red, first.patienceBarFG.GetComponent<SpriteRenderer>().color);

        RunUntil(() => first.currentCustomerPatience <= 0);
        EngineHost.Frame();
        // The frame after patience runs out, seat 0 is free and the customer is off the list;
        // within 0.04 s the newest customer takes seat 0.
        Assert.True(cm.availablePointsForCustomers[0] && !cm.CurrentlyAvailableCustomers.Contains(first));
        EngineHost.Run(0.04f);
        Assert.Equal(0, cm.CurrentlyAvailableCustomers.Last().mySeat);
        RunUntil(() => first == null);
        Assert.Equal(new[] { 1, 6 }, new[] { gm.customerServe, gm.LeaveCustomersCount });
    }

    [Theory]
    [InlineData(3, 25f, 3, 1, true)]
    [InlineData(3, 15.05f, 2, 1, true)]
    [InlineData(3, 14.95f, 2, 0, false)]
    [InlineData(3, 9.95f, 1, 0, false)]
    [InlineData(1, 5f, 1, 0, true)]
    public void ServedCustomerEarnsStarsByPatienceLeftAndALikeAtHalfOrMore(int level, float patience, int stars, int likes, bool happy)
    {
        // Level 3 rows: 25 gives three stars, 15.05 and 14.95 two, 9.95 one; the like and the
        // Happy trigger are lost between 15.05 and 14.95.
        Open(level);
        EngineHost.Frame();
        CustomerControll c = cm.CurrentlyAvailableCustomers[0];
        RunUntil(() => c.currentCustomerPatience <= patience);
        // OrderMatching is called directly with a bare dish object, skipping the kitchen.
        cm.OrderMatching(c.ordersList[0], new GameObject("dish"));
        Assert.Equal(new[] { stars, 1, likes }, new[] { cm.totalEarnedStars, gm.customerHandle, gm.LikesCustomersInLevels });
        Assert.Equal(happy, c.transform.GetChild(0).GetComponent<Animator>().triggers.Contains("Happy"));
        // The likes text is filled only on level 3 here and stays empty on level 1.
        Assert.Equal(level == 3 ? likes.ToString() : "", ui.TopBarLikesCustomersText.text);
        EngineHost.Run(5);
        Assert.True(c == null);
    }

    // Level 7 counts lost customers: one served with a second of patience left is not lost
    // while it walks out.
    [Fact]
    public void ServedCustomerIsNotLostWhenItsPatienceEndsOnTheWayOut()
    {
        Open(7);
        EngineHost.Frame();
        CustomerControll c = cm.CurrentlyAvailableCustomers[0];
        RunUntil(() => c.isOnSeat);
        EngineHost.Run(0.4f);
        // Patience is forced down to 1 just before serving so that it runs out while the customer
        // walks away.
        c.currentCustomerPatience = 1;
        cm.OrderMatching(c.ordersList[0], new GameObject("dish"));
        RunUntil(() => c == null);
        Assert.Equal(0, gm.LoseCustomersCount);
        Assert.False(gm.failHint.activeSelf || ui.levelFailedPopup.activeSelf);
    }

    // Burger orders follow the level's table; pasta orders the saved PastaRecipeLimit.
    [Theory]
    [InlineData(2, 31, 1, 2)]
    [InlineData(3, 61, 3, 8)]
    public void OrdersStayWithinTheKitchensRecipeLimit(int category, int level, int highestAtLeast, int highestAtMost)
    {
        Open(level, category);
        // The pasta limit is saved after Open; the orders checked are those of the first three
        // customers to sit.
        PlayerPrefs.SetInt("PastaRecipeLimit", 8);
        RunUntil(() => cm.CurrentlyAvailableCustomers.Count(c => c.isOnSeat) == 3);
        int[] orders = cm.CurrentlyAvailableCustomers.SelectMany(c => c.ordersList).ToArray();
        Assert.Equal(3, orders.Length);
        // Category 2 at level 31 stays within recipes 1 and 2; category 3 with limit 8 reaches at
        // least 3 and at most 8.
        Assert.InRange(orders.Max(), highestAtLeast, highestAtMost);
        Assert.True(orders.Min() >= 1);
    }
}
