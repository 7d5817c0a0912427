/*
 * Checks the sheep and the wolf on Level1. A sheep's velocity and position change on their own. It
 * comes near food, moves off from fire and keeps wandering with a box beside it. A sheep in
 * contact with food wears the food down. The wolf chases a sheep only when it is near and removes
 * it after a delay. Play.Hold sets a sheep's speed to 0 so that the test alone decides where it
 * stands.
 */
using UnityEngine;
using Xunit;

public class HerdTests
{
    static GameObject Sheep()
    {
        return Play.Tagged("Sheep")[0];
    }

    // The first sheep's squared distance, a second later, to a tool placed 2 units from it.
    static float DistanceAfter(string tool)
    {
        Play.Level();
        Game.Press(tool);
        Game.Click(-5, 5);
        Game.Wait(1);
        return (Sheep().transform.position - Play.Tagged("Hazard")[0].transform.position).sqrMagnitude;
    }

    [Fact]
    public void SheepWanderWalkToFoodAndRunFromFire()
    {
        Play.Level();
        Vector3 velocity = Sheep().GetComponent<Rigidbody>().velocity;
        Vector3 at = Sheep().transform.position;
        Game.Wait(3);
        Assert.NotEqual(velocity, Sheep().GetComponent<Rigidbody>().velocity);
        Assert.NotEqual(at, Sheep().transform.position);
        // Squared distances are compared with squared limits, so food must end within 1.5 units of
        // the sheep and fire more than 2.5 units from it.
        Assert.True(DistanceAfter("food") < 1.5f * 1.5f);
        Assert.True(DistanceAfter("fire") > 2.5f * 2.5f);
    }

    [Fact]
    public void ABoxNearestASheepLetsItWander()
    {
        Play.Level();
        Game.Press("box");
        Game.Click(-5, 5);
        // The first velocity is read only after the box is down, so a change over the next 3 s
        // shows the sheep still wanders beside it.
        Game.Wait(0.1f);
        Vector3 velocity = Sheep().GetComponent<Rigidbody>().velocity;
        Game.Wait(3);
        Assert.NotEqual(velocity, Sheep().GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void FoodLosesAPointPerSecondOfContactAndGoesAtZero()
    {
        Play.Level();
        Play.Hold(Sheep(), -5, 3);
        Game.Press("food");
        Game.Click(-5, 3);
        FoodScript food = Play.Find<FoodScript>();
        Game.Wait(1.5f);
        // At 1.5 s of contact the food has lost one point, so it starts at 3 and reaches zero at 3
        // s; by 3.5 s it is destroyed, and Assert.False checks this through the destroyed object's
        // false bool value.
        Assert.Equal(2, food.HP);
        Game.Wait(2);
        Assert.False(food);
        Assert.Empty(Play.Tagged("Hazard"));
    }

    [Fact]
    public void AWolfChasesASheepAndItsBiteRemovesTheSheepDyingTimeLater()
    {
        Play.Level();
        GameObject sheep = Sheep();
        Play.Hold(sheep, 0, -5);
        Transform wolf = Play.Find<wolfAI>().transform;
        // Up to 250 frames of 0.02 s, 5 s in all, for the wolf to come within 1 unit of the sheep
        // on x and z.
        for (int i = 0; i < 250 && !Touching(sheep.transform, wolf); ++i)
        {
            Game.Wait(0.02f);
        }
        Game.Wait(0.9f);
        // At 0.9 s after the touch the sheep is still at its height of 0.5. By 1.1 s it has been
        // moved to height 100, so the dying time lies between the two.
        Assert.Equal(0.5f, sheep.transform.position.y);
        Game.Wait(0.2f);
        Assert.Equal(100, sheep.transform.position.y);
    }

    [Fact]
    public void AWolfChasesOnlyWithinMaxDist2()
    {
        // A sheep 3 units away gets a straight chase and one 5 units away does not, so the wolf's
        // chase range lies between 3 and 5.
        Assert.True(Heading(3) > 0.999f);
        Assert.True(Heading(5) < 0.99f);
    }

    // How straight the wolf heads for a sheep held that far from it (1: straight at it).
    static float Heading(float distance)
    {
        Play.Level();
        Transform wolf = Play.Find<wolfAI>().transform;
        Play.Hold(Sheep(), wolf.position.x, wolf.position.z + distance);
        Game.Wait(0.1f);
        Vector3 toSheep = Vector3.Normalize(Sheep().transform.position - wolf.position);
        Vector3 velocity = wolf.GetComponent<Rigidbody>().velocity;
        // The dot product takes the unit direction to the sheep against the raw velocity. A value
        // above 0.999 therefore needs both a straight heading and a speed of about 1 or more along
        // that line.
        return toSheep.x * velocity.x + toSheep.z * velocity.z;
    }

    static bool Touching(Transform a, Transform b)
    {
        return System.Math.Abs(a.position.x - b.position.x) < 1 && System.Math.Abs(a.position.z - b.position.z) < 1;
    }
}
