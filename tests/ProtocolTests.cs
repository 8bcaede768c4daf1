/*
 * Writes protobuf messages out and reads them back, by binary bytes and by JSON, and checks that
 * the copy equals the original. It covers repeated fields, nested messages and flag enums. It also
 * scans the assembly by reflection to check that each message class's static descriptor points
 * back to that class. No test shares state with another.
 */
using System;
using System.Linq;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Xunit;

public class ProtocolTests
{
    [Fact]
    public void MessageBoxReadsBackWithItsRepeatedAndNestedFields()
    {
        var box = new Proto_SC_MessageBox { Type = "buy", Btntype = 2, Msg = "Buy it?", Noclose = true, KUid = "u1" };
        box.Info.Add(new Proto_MessageBox { ItemType = 1, Nums = 3, Item = new Proto_ItemData { Id = 1001, Name = "Potion", Pile = 3 } });
        box.Info.Add(new Proto_MessageBox { MoneyType = 2, Need = 50 });

        var read = Proto_SC_MessageBox.Parser.ParseFrom(box.ToByteArray());

        Assert.Equal(box, read);
        Assert.Equal(2, read.Info.Count);
        Assert.Equal("Potion", read.Info[0].Item.Name);
        // The second entry never set Item, so the nested field reads back as null rather than an
        // empty message.
        Assert.Null(read.Info[1].Item);
    }

    [Fact]
    public void DefinedMessageReadsBackWithItsEnumAndNestedMessage()
    {
        var item = new Proto_ItemData { Id = 7, Flg = PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL, Equip = new Proto_EquipData { AttackPower = 12, Hp = 30 } };

        var read = Proto_ItemData.Parser.ParseFrom(item.ToByteArray());

        Assert.True(read.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL));
        Assert.Equal(12, read.Equip.AttackPower);
        Assert.Equal(item, read);
    }

    [Fact]
    public void EachMessageDescriptorIsTheOneOfItsClass()
    {
        // Only concrete IMessage types that expose a Descriptor property typed MessageDescriptor
        // are kept.
        var types = typeof(Proto_SC_MessageBox).Assembly.GetTypes()
            .Where(t => typeof(IMessage).IsAssignableFrom(t) && !t.IsAbstract && t.GetProperty("Descriptor", typeof(MessageDescriptor)) != null)
            .ToList();
        Assert.Contains(typeof(Proto_ItemData), types);
        foreach (var t in types)
        {
            var d = (MessageDescriptor)t.GetProperty("Descriptor", typeof(MessageDescriptor)).GetValue(null);
            // On a mismatch, the message names both the class and the type the descriptor
            // describes.
            Assert.True(d.ClrType == t, t.FullName + " reads the descriptor of " + d.FullName);
        }
    }

    [Fact]
    public void MessagesGoToJsonAndBackByTheirDescriptors()
    {
        var box = new Proto_SC_MessageBox { Title = "Shop", SelectType = 1 };
        box.Info.Add(new Proto_MessageBox { Item = new Proto_ItemData { Name = "Potion", Flg = PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL } });

        // The message's ToString yields its JSON form, which JsonParser reads back below.
        string json = box.ToString();

        Assert.Contains("\"Potion\"", json);
        Assert.Equal(box, JsonParser.Default.Parse<Proto_SC_MessageBox>(json));
    }
}
