/*
 * Plays the Sandbox scene to check three behaviours: a walker steered by the keys that passes a
 * gate, the naming of path waypoints at load, and a NavMeshAgent runner that loops the waypoints.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static MenuTests;

public class SandboxTests
{
    [Fact]
    public void TheWalkerFollowsTheKeysAndCountsTheGateOnce()
    {
        var host = Play("Sandbox", "key W", "wait 0.5");
        var walker = Find("Walker").transform;
        var animator = walker.GetComponent<Animator>();
        // Half a second of W moves the walker 15 units straight ahead, through the gate, which
        // counts once and turns its collider off.
        Assert.Equal((1, 0f), (animator.GetInteger("walk"), walker.position.x));
        Assert.InRange(walker.position.z, 14.9f, 15.1f);
        Assert.Equal(1, CheckPosition.index);
        Assert.False(Find("Gate").GetComponent<Collider>().enabled);
        host.Do("key D");
        host.Do("wait 0.3");
        host.Do("keyup D");
        Assert.InRange(walker.eulerAngles.y, 20, 45);
        host.Do("key LeftShift");
        host.Do("wait 0.02");
        var from = walker.position;
        host.Do("wait 0.1");
        Assert.Equal(2, animator.GetInteger("walk"));
        // Holding LeftShift sets walk to 2 and covers about 6 units in 0.1 seconds.
        Assert.InRange(Vector3.Distance(from, walker.position), 5.9f, 6);
        host.Do("keyup LeftShift");
        host.Do("wait 0.02");
        Assert.Equal(1, animator.GetInteger("walk"));
        foreach (var command in new[] { "keyup W", "wait 0.02", "key A", "wait 0.02" }) host.Do(command);
        Assert.Equal(-1, animator.GetInteger("walk"));
        // Backing on A gave walk -1; a jump sets it to 0.
        foreach (var command in new[] { "keyup A", "key Space", "keyup Space", "wait 0.02" }) host.Do(command);
        Assert.Equal(0, animator.GetInteger("walk"));
        Assert.Equal(true, animator.parameters["jump"]);
    }

    [Fact]
    public void TheEditorFrameNamesAndListsThePath()
    {
        Play("Sandbox");
        var path = Find("Path").GetComponent<WayPoint>();
        // With no commands, loading the scene alone names the waypoints in order.
        Assert.Equal(new[] { "way_0", "way_1", "way_2", "way_3" }, path.waypoints.Select(t => t.name));
        Assert.Equal(new Vector3(40, 0, 20), path.waypoints[1].position);
    }

    [Fact]
    public void TheRunnerLoopsThePathAndSlowsInTheBrakeZone()
    {
        var host = Play("Sandbox");
        var path = Find("Path").GetComponent<WayPoint>();
        var agent = Find("Runner").GetComponent<NavMeshAgent>();
        var visited = new List<string> { "way_0" };
        var speeds = new HashSet<(string, float)>();
        // 400 waits of 0.02 seconds cover 8 seconds, time for more than one loop.
        for (int frame = 0; frame < 400; frame++)
        {
            host.Do("wait 0.02");
            var at = agent.transform.position;
            var point = path.waypoints.FirstOrDefault(w => w.position.Equals(at));
            // Arrival counts only on exact equality. The last-name check keeps a point from being
            // recorded twice while the runner stands on it.
            if (point != null && point.name != visited[^1]) visited.Add(point.name);
            if (at.z == 20 && at.x > 48 && at.x < 52) speeds.Add(("zone", agent.speed));
            if (at.x == 60 && at.z > 2 && at.z < 18) speeds.Add(("after", agent.speed));
        }
        Assert.Equal(new[] { "way_0", "way_1", "way_2", "way_3", "way_0", "way_1", "way_2" }, visited.Take(7));
        // The agent slows to 14 in the zone on the z = 20 leg and is back at 25 on the x = 60 leg.
        Assert.Equal(new HashSet<(string, float)> { ("zone", 14), ("after", 25) }, speeds);
    }
}
