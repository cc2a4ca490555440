using System;
using System.Reflection;
using Xunit;

public class IntStringMapTests
{
    static int BucketCount(StringTable.IntStringMap map)
    {
        // Reads the private field by name, so renaming it makes GetField return null and this
        // helper throw.
        var buckets = typeof(StringTable.IntStringMap).GetField("buckets", BindingFlags.NonPublic | BindingFlags.Instance);
        return ((Array)buckets.GetValue(map)).Length;
    }

    [Fact]
    public void SetReplacesAnExistingKeyWithoutCountingItAgain()
    {
        var map = new StringTable.IntStringMap(16);
        map.Set(7, "a");
        map.Set(7, "b");
        Assert.Equal(1, map.GetCount());
        Assert.Equal("b", map.Get(7));
    }

    [Fact]
    public void SeventeenthKeyResizesAndEveryKeyIsStillFound()
    {
        // Multiples of 32 all start at slot 0, so each one probes past the ones before it.
        var map = new StringTable.IntStringMap(16);
        for (int i = 1; i <= 16; i++)
        {
            map.Set(i * 32, i.ToString());
        }
        // Sixteen keys in a map built with 16 still fit in 32 buckets. The seventeenth doubles
        // them.
        Assert.Equal(32, BucketCount(map));
        map.Set(17 * 32, "17");
        Assert.Equal(64, BucketCount(map));
        Assert.Equal(17, map.GetCount());
        for (int i = 1; i <= 17; i++)
        {
            Assert.Equal(i.ToString(), map.Get(i * 32));
        }
        Assert.Null(map.Get(18 * 32));
    }
}
