// Stand-in for the IBatisNet.DataMapper library, which no registry here serves: only the members the
// SCM web application calls. Mapper.Instance() reads SqlMap.config and its maps from the
// application's base directory once and hands out one SqlMapper.
using System;

namespace IBatisNet.DataMapper
{
    public class Mapper
    {
        private static readonly Lazy<SqlMapper> instance = new Lazy<SqlMapper>(() => new SqlMapper(AppDomain.CurrentDomain.BaseDirectory));

        public static SqlMapper Instance()
        {
            return instance.Value;
        }
    }
}
