/*
 * Value-type tally of one unit config and how often it appears. Because it is a struct, AddCount
 * changes only the copy it is called on.
 */
using UnityEngine;

public struct PreSpawnInfo
{
    public string name;
    public BaseConfig config;
    public int count;

    public PreSpawnInfo(string n, BaseConfig c)
    {
        name = n;
        config = c;
        count = 1;
    }

    public void AddCount()
    {
        count++;
    }

    public string ToString()
    {
        return string.Format("name: {0} :: config: {1} :: count: {2}", name, config, count);
    }
}
