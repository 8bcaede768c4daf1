/*
 * Loads FruityBoxLuckyConfig rows into a list and a dictionary. Unlike the sibling tables, the
 * dictionary is keyed by each row's Count rather than an Id. Lookups take a Count value, and
 * Resolve and TranslateText walk the list in load order.
 */
namespace cfg.Active
{
    public class TbFruityBoxLuckyConfig
    {
        private readonly System.Collections.Generic.Dictionary<int, FruityBoxLuckyConfig> _dataMap;
        private readonly System.Collections.Generic.List<FruityBoxLuckyConfig> _dataList;
        
        public TbFruityBoxLuckyConfig(Bright.Serialization.ByteBuf _buf)
        {
            _dataMap = new System.Collections.Generic.Dictionary<int, FruityBoxLuckyConfig>();
            _dataList = new System.Collections.Generic.List<FruityBoxLuckyConfig>();
            
            // A count of 0 or less leaves the table empty.
            for(int n = _buf.ReadSize() ; n > 0 ; --n)
            {
                FruityBoxLuckyConfig _v;
                _v = FruityBoxLuckyConfig.DeserializeFruityBoxLuckyConfig(_buf);
                _dataList.Add(_v);
                // The key is Count, so two rows that share a Count value, for example both 10,
                // make Dictionary.Add throw ArgumentException and abort the load.
                _dataMap.Add(_v.Count, _v);
            }
        }

        public System.Collections.Generic.Dictionary<int, FruityBoxLuckyConfig> DataMap => _dataMap;
        public System.Collections.Generic.List<FruityBoxLuckyConfig> DataList => _dataList;

        /// <summary>
        /// The argument is matched against Count; a value with no row gives null.
        /// </summary>
        public FruityBoxLuckyConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
        public FruityBoxLuckyConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
        public FruityBoxLuckyConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

        public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
        {
            foreach(var v in _dataList)
            {
                v.Resolve(_tables);
            }
        }

        public void TranslateText(System.Func<string, string, string> translator)
        {
            foreach(var v in _dataList)
            {
                v.TranslateText(translator);
            }
        }
    }
}
