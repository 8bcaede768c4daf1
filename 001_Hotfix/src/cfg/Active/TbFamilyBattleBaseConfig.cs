/*
 * Holds the single row of a one-row configuration table and exposes its columns as read-only
 * properties. The constructor reads a size from the buffer, requires it to be exactly 1, and then
 * deserializes one FamilyBattleBaseConfig into _data. Every property afterwards reads the matching
 * member of that row. Resolve and TranslateText hand their arguments straight to the row, so this
 * wrapper keeps no state beyond the row reference.
 */
namespace cfg.Active
{
    public class TbFamilyBattleBaseConfig
    {
        /// <summary>
        /// The only row. It is set once in the constructor and, being readonly, is never replaced
        /// afterwards.
        /// </summary>
        private readonly FamilyBattleBaseConfig _data;

        public TbFamilyBattleBaseConfig(Bright.Serialization.ByteBuf _buf)
        {
            // The size prefix is consumed before the row, so the row's fields are read from right
            // after it. A buffer whose size is 0, or for example 2, throws SerializationException
            // before any row is deserialized. Construction therefore fails for a table that does
            // not hold exactly one row.
            if (_buf.ReadSize() != 1){ throw new Bright.Serialization.SerializationException("table mode=one, but size != 1"); }
            _data = FamilyBattleBaseConfig.DeserializeFamilyBattleBaseConfig(_buf);
        }

        /// <summary>
        /// This property and all those below forward to the same-named member of _data on every
        /// read. No value is cached here, so each read sees the row as it stands at that moment.
        /// </summary>
        public string Description => _data.Description;
        public int BaseLine => _data.BaseLine;
        /// <summary>
        /// The list-typed properties return whatever list object the row exposes. This wrapper does
        /// no copying of its own, so a caller that edits the returned list edits what later reads
        /// of the property see.
        /// </summary>
        public System.Collections.Generic.List<int> BattleLine => _data.BattleLine;
        public System.Collections.Generic.List<int> SignWday => _data.SignWday;
        public System.Collections.Generic.List<int> SignTime => _data.SignTime;
        public System.Collections.Generic.List<int> AssistTime => _data.AssistTime;
        public System.Collections.Generic.List<int> WaitTime => _data.WaitTime;
        public System.Collections.Generic.List<int> EnterTime0 => _data.EnterTime0;
        public System.Collections.Generic.List<int> EnterTime1 => _data.EnterTime1;
        public System.Collections.Generic.List<int> EnterTime2 => _data.EnterTime2;
        public System.Collections.Generic.List<int> PrepareTime0 => _data.PrepareTime0;
        public System.Collections.Generic.List<int> PrepareTime1 => _data.PrepareTime1;
        public System.Collections.Generic.List<int> PrepareTime2 => _data.PrepareTime2;
        public System.Collections.Generic.List<int> BattleTime0 => _data.BattleTime0;
        public System.Collections.Generic.List<int> BattleTime1 => _data.BattleTime1;
        public System.Collections.Generic.List<int> BattleTime2 => _data.BattleTime2;
        public System.Collections.Generic.List<string> ZoneName => _data.ZoneName;
        public string SignTalk => _data.SignTalk;
        public string AssistTalk => _data.AssistTalk;
        public string WaitTalk => _data.WaitTalk;
        public string PrepareTalk => _data.PrepareTalk;
        public string BattleTalk => _data.BattleTalk;
        public string BattleTalk1 => _data.BattleTalk1;
        public string BattleTalk2 => _data.BattleTalk2;
        public string BattleTalk3 => _data.BattleTalk3;
        public string BattleTalk4 => _data.BattleTalk4;
        public string BattleTalk5 => _data.BattleTalk5;
        public string CloseTalk => _data.CloseTalk;
        public System.Collections.Generic.List<int> LeaveBattlePoint1 => _data.LeaveBattlePoint1;
        public System.Collections.Generic.List<int> LeaveBattlePoint2 => _data.LeaveBattlePoint2;
        public System.Collections.Generic.List<int> LeaveBattlePoint3 => _data.LeaveBattlePoint3;
        public System.Collections.Generic.List<int> StatueIds => _data.StatueIds;
        public System.Collections.Generic.List<int> NpcIds => _data.NpcIds;
        public System.Collections.Generic.List<int> BattleMapId => _data.BattleMapId;
        public System.Collections.Generic.List<int> BattleFloorId => _data.BattleFloorId;
        public System.Collections.Generic.List<int> BattleX => _data.BattleX;
        public System.Collections.Generic.List<int> BattleY => _data.BattleY;
        public System.Collections.Generic.List<int> DamageDown => _data.DamageDown;
        public System.Collections.Generic.List<int> DefenceDown => _data.DefenceDown;
        public int AssistCount => _data.AssistCount;
        public int BattleCd => _data.BattleCd;
        public System.Collections.Generic.List<int> TaxRate => _data.TaxRate;
        public string EmailTitle => _data.EmailTitle;
        public string EmailContent => _data.EmailContent;
        public System.Collections.Generic.List<int> TaxReward => _data.TaxReward;
        public System.Collections.Generic.List<int> TaxRewardZone1 => _data.TaxRewardZone1;
        public System.Collections.Generic.List<int> TaxRewardZone2 => _data.TaxRewardZone2;
        public System.Collections.Generic.List<int> TaxRewardZone3 => _data.TaxRewardZone3;
        public System.Collections.Generic.List<int> PetRide => _data.PetRide;
        public System.Collections.Generic.List<int> TitleFrame => _data.TitleFrame;

        /// <summary>
        /// Passes the shared table dictionary, keyed by string, to the row; this class does nothing
        /// else with it.
        /// </summary>
        public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
        {
            _data.Resolve(_tables);
        }

        /// <summary>
        /// The translator takes two strings and returns a string. It is passed unchanged to the
        /// row, and this class never calls it itself.
        /// </summary>
        public void TranslateText(System.Func<string, string, string> translator)
        {
            _data.TranslateText(translator);
        }
    }
}
