// Stand-in for the ad SDK: there is no ad network here, so a request is written to the console.
using System;

public class SDKManager
{
    public static SDKManager Instance { get; } = new SDKManager();

    public void AdShowRequest_Unity(ADSort sort, int id) => Console.WriteLine($"ad {sort} {id}");
}
