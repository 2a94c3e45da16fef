using System;
using System.Collections.Generic;
using Xunit;

public class ValueHolderTests
{
    private static ValueNode Make(ValueNode node, object value)
    {
        node.SetValue(value);
        node.SetTargetType(typeof(DayOfWeek));
        return node;
    }

    public static IEnumerable<object[]> LongSources()
    {
        var number = new ExtendedNumber();
        number.Value = 9;
        return new[]
        {
            new object[] { Make(new FloatValue(), 2.9f), 2L },                     // truncated
            new object[] { Make(new NativeIntValue(), new UIntPtr(ulong.MaxValue)), -1L }, // bits kept
            new object[] { Make(new Int32Value(), -5), -5L },
            new object[] { Make(new FloatSource(), 1L << 40), 1L << 40 },
            new object[] { Make(new DoubleValue(), -2.9), -2L },
            new object[] { Make(new UShortValue(), 65535), 65535L },
            new object[] { Make(new IntValue(), 7), 7L },
            new object[] { Make(new ByteValue(), 200), 200L },
            new object[] { Make(new EnumValue(), DayOfWeek.Friday), 5L },
            new object[] { Make(new IntPtrValue(), new IntPtr(-3)), -3L },
            new object[] { Make(new SByteValue(), -128), -128L },
            new object[] { Make(new CharValue(), 'A'), 65L },
            new object[] { Make(new UIntValue(), uint.MaxValue), 4294967295L },
            new object[] { Make(new ObjectValue(), "12"), 12L },
            new object[] { number, 9L },
        };
    }

    [Theory]
    [MemberData(nameof(LongSources))]
    public void ExtendedNumberCopiesEveryNumericKind(object source, long expected)
    {
        var number = new ExtendedNumber();
        Assert.Same(number, number.CopyFrom((ValueNode)source));
        Assert.Equal(expected, number.Value);
        Assert.Equal(((ValueNode)source).GetTargetType(), number.GetTargetType());
    }

    public static IEnumerable<object[]> DoubleSources()
    {
        var number = new ExtendedNumber();
        number.Value = -9;
        return new[]
        {
            new object[] { Make(new FloatValue(), 2.5f), 2.5 },
            new object[] { Make(new SByteValue(), -1), -1.0 },
            new object[] { Make(new UIntValue(), uint.MaxValue), 4294967295.0 },
            new object[] { Make(new ObjectValue(), 1.5m), 1.5 },
            new object[] { number, -9.0 },
        };
    }

    [Theory]
    [MemberData(nameof(DoubleSources))]
    public void DoubleValueCopiesItsListedKinds(object source, double expected)
    {
        var number = new DoubleValue();
        number.CopyFrom((ValueNode)source);
        Assert.Equal(expected, number.GetNumber());
    }

    public static IEnumerable<object[]> Rejected()
    {
        return new[]
        {
            new object[] { new DoubleValue(), Make(new ByteValue(), 1) },             // kind 10 is not in its list
            new object[] { new ExtendedNumber(), new ArrayValue() },                 // kind 7
            new object[] { new ExtendedNumber(), new ValueHolder() },                // kind 18
            new object[] { new ArrayValue(), Make(new DoubleValue(), 1) },
            new object[] { new ArrayReference(), Make(new DoubleValue(), 1) },
            new object[] { new ValueHolder(), Make(new ObjectValue(), 1) },
            new object[] { new CharValue(), Make(new DoubleValue(), 1) },
        };
    }

    [Theory]
    [MemberData(nameof(Rejected))]
    public void RejectedKindThrowsAfterCopyingTheTargetType(object target, object source)
    {
        var node = (ValueNode)target;
        ((ValueNode)source).SetTargetType(typeof(Version));
        Assert.Throws<ArgumentOutOfRangeException>(() => node.CopyFrom((ValueNode)source));
        Assert.Equal(typeof(Version), node.GetTargetType());
    }

    public static IEnumerable<object[]> OwnKinds()
    {
        return new[]
        {
            new object[] { new FloatValue(), 2.5f }, new object[] { new NativeIntValue(), new UIntPtr(7) },
            new object[] { new Int32Value(), -3 }, new object[] { new FloatSource(), 1L << 40 },
            new object[] { new UShortValue(), (ushort)9 }, new object[] { new IntValue(), 11 },
            new object[] { new ByteValue(), (byte)200 }, new object[] { new EnumValue(), DayOfWeek.Monday },
            new object[] { new IntPtrValue(), new IntPtr(-4) }, new object[] { new SByteValue(), (sbyte)-8 },
            new object[] { new CharValue(), 'x' }, new object[] { new UIntValue(), 5u },
        };
    }

    [Theory]
    [MemberData(nameof(OwnKinds))]
    public void HolderCopiesItsOwnKindAndAnObjectHolderAndClones(object holder, object value)
    {
        var node = (ValueNode)holder;
        var fromObject = (ValueNode)Activator.CreateInstance(holder.GetType());
        node.CopyFrom(Make((ValueNode)Activator.CreateInstance(holder.GetType()), value));
        fromObject.CopyFrom(Make(new ObjectValue(), value));
        ValueNode clone = node.Clone();
        foreach (ValueNode copy in new[] { node, fromObject, clone })
        {
            Assert.Equal(value, copy.GetValue());
            Assert.Equal(typeof(DayOfWeek), copy.GetTargetType());
        }
        Assert.NotSame(node, clone);
    }

    [Fact]
    public void ArrayElementHolderWritesThroughAndMatchesByArrayAndIndices()
    {
        var grid = new int[2, 3];
        var cell = new ArrayValue();
        cell.SetArray(grid);
        cell.SetIndices(new[] { 1, 2 });
        var clone = (ArrayValue)cell.Clone();
        clone.SetValue(42);
        Assert.Equal(42, grid[1, 2]);
        Assert.Equal(42, cell.GetValue());
        var same = new ArrayValue();
        same.CopyFrom(cell);
        same.SetIndices(new[] { 1, 2 });
        Assert.True(cell.Matches(same));
        same.SetIndices(new[] { 1, 1 });
        Assert.False(cell.Matches(same));
        same.SetArray(new int[2, 3]);
        same.SetIndices(new[] { 1, 2 });
        Assert.False(cell.Matches(same));
    }

    [Fact]
    public void ReferenceHoldersShareWhatTheyHold()
    {
        var data = new[] { 1, 2 };
        var array = new ArrayReference();
        array.CopyFrom(Make(new ObjectValue(), data));
        Assert.Same(data, ((ArrayReference)array.Clone()).GetData());
        Assert.Throws<InvalidCastException>(() => array.CopyFrom(Make(new ObjectValue(), 3)));
        var holder = new ValueHolder();
        ValueNode held = new IntValue();
        holder.SetValue(held);
        var copy = new ValueHolder();
        copy.CopyFrom(holder);
        Assert.Equal(18, copy.GetKind());
        Assert.Same(held, copy.GetValue());
        Assert.Same(held, ((ValueHolder)holder.Clone()).GetValue());
    }
}
