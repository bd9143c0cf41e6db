/*
 * Static helpers that wrap plain values into protobuf message objects, so a request payload can be
 * built in one expression, as in PBUtil.Long(id) or PairIntString(serverId, token).
 */
using Protobuf;
using System.Collections.Generic;

public class PBUtil
{

    public static PBInt Int(int value)
    {
        return new PBInt() {
            Value=value
        };
    }

    /// <summary>
    /// The List field is filled with AddRange rather than assigned, so the message holds the values
    /// present at call time and later changes to the list don't reach it.
    /// </summary>
    public static PBIntList IntList(List<int> list)
    {
        PBIntList pb=new PBIntList();
        pb.List.AddRange(list);
        return pb;
    }

    public static PBPairString PairString(string a, string b)
    {
        return new PBPairString()
        {
            Key = a, Value = b
        };
    }

    public static PBTripleLong TripleLong(long a ,long b ,long c)
    {
        return new PBTripleLong()
        {
            A = a,
            B = b,
            C = c
        };
    }
    /// <summary>
    /// list must not be null, since ForEach is called on it; an empty list leaves Value empty.
    /// </summary>
    public static PBLongLongList longLongList(long key, List<long> list)
    {
        PBLongLongList pb = new PBLongLongList();
        pb.Key = key;
        list.ForEach(e => { pb.Value.Add(e); });
        return pb;
    }

    /// <summary>
    /// One-argument form, with Value set to the empty string.
    /// </summary>
    public static PBPairString PairString(string a)
    {
        return PairString(a,"");
    }

    public static PBPairIntString PairIntString(int key ,string value)
    {
        return new PBPairIntString()
        {
            Key = key,
            Value = value
        };
    }

    public static PBPairLong PairLong(long key, long value)
    {
        return new PBPairLong()
        {
            Key = key,
            Value = value
        };
    }

    public static PBPairIntLong PairIntLong(int key,long value)
    {
        return new PBPairIntLong()
        {
            Key = key,
            Value = value
        };
    }

    public static PBLong Long(long value)
    {
        return new PBLong() {  Value=value};
    }

    public static PBTriple Triple(int a,int b, int c)
    {
        return new PBTriple() { A = a,B=b,C=c };
    }
    public static PBPair Pair(int a, int b)
    {
        return new PBPair() { Key = a, Value = b };
    }

    /// <summary>
    /// Nests a PBTriple built by Triple(a, b, c) as the Value.
    /// </summary>
    public static PBPairLongTriple PairLongTriple(long key, int a, int b, int c)
    {
        return new PBPairLongTriple() { Key=key,Value = Triple(a,b,c)};
    }



}
