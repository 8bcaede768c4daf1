/*
 * Holds one record of a job-ancestry table, read from a ByteBuf one field at a time in a fixed
 * order: a name string, an ID, seven job IDs, seven rates and a fame limit, all ints after the
 * name. The table loader calls the static DeserializeJobsAncestryConfig, which only runs the
 * constructor. Every property has a private setter, so a record does not change after it is read.
 * Resolve and TranslateText are empty because no field holds a nested bean. ToString prints every
 * field.
 */
namespace cfg.Skill {
using Bright.Serialization;
using System.Collections.Generic;



public sealed class JobsAncestryConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Each read advances the buffer's position, so the order of these statements is the record
    /// layout. Swapping two lines would give each property its neighbour's value without any error.
    /// </summary>
    public JobsAncestryConfig(ByteBuf _buf) 
    {
        JOBSANCESTRYNAME = _buf.ReadString();
        JOBSANCESTRYID = _buf.ReadInt();
        JOBSANCESTRYJOBSID1 = _buf.ReadInt();
        JOBSANCESTRYJOBSID2 = _buf.ReadInt();
        JOBSANCESTRYJOBSID3 = _buf.ReadInt();
        JOBSANCESTRYJOBSID4 = _buf.ReadInt();
        JOBSANCESTRYJOBSID5 = _buf.ReadInt();
        JOBSANCESTRYJOBSID6 = _buf.ReadInt();
        JOBSANCESTRYJOBSID7 = _buf.ReadInt();
        JOBSANCESTRYRATE1 = _buf.ReadInt();
        JOBSANCESTRYRATE2 = _buf.ReadInt();
        JOBSANCESTRYRATE3 = _buf.ReadInt();
        JOBSANCESTRYRATE4 = _buf.ReadInt();
        JOBSANCESTRYRATE5 = _buf.ReadInt();
        JOBSANCESTRYRATE6 = _buf.ReadInt();
        JOBSANCESTRYRATE7 = _buf.ReadInt();
        JOBSANCESTRYFAMELIMIT = _buf.ReadInt();
    }

    public static JobsAncestryConfig DeserializeJobsAncestryConfig(ByteBuf _buf)
    {
        return new Skill.JobsAncestryConfig(_buf);
    }

    /// <summary>
    /// 职业名称
    /// </summary>
    public string JOBSANCESTRYNAME { get; private set; }
    /// <summary>
    /// 职业ID
    /// </summary>
    public int JOBSANCESTRYID { get; private set; }
    /// <summary>
    /// The seven job IDs and the seven rates below are separate scalar properties rather than
    /// lists, so a caller that wants to loop over them has to name each one.
    /// </summary>
    public int JOBSANCESTRYJOBSID1 { get; private set; }
    public int JOBSANCESTRYJOBSID2 { get; private set; }
    public int JOBSANCESTRYJOBSID3 { get; private set; }
    public int JOBSANCESTRYJOBSID4 { get; private set; }
    public int JOBSANCESTRYJOBSID5 { get; private set; }
    public int JOBSANCESTRYJOBSID6 { get; private set; }
    public int JOBSANCESTRYJOBSID7 { get; private set; }
    public int JOBSANCESTRYRATE1 { get; private set; }
    public int JOBSANCESTRYRATE2 { get; private set; }
    public int JOBSANCESTRYRATE3 { get; private set; }
    public int JOBSANCESTRYRATE4 { get; private set; }
    public int JOBSANCESTRYRATE5 { get; private set; }
    public int JOBSANCESTRYRATE6 { get; private set; }
    public int JOBSANCESTRYRATE7 { get; private set; }
    /// <summary>
    /// 声望限制
    /// </summary>
    public int JOBSANCESTRYFAMELIMIT { get; private set; }

   /// <summary>
   /// GetTypeId returns this value, which lets code holding a BeanBase tell which bean type it has.
   /// </summary>
   public const int __ID__ = -1711093428;
    public override int GetTypeId() => __ID__;

    public  void Resolve(Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Output looks like "{ JOBSANCESTRYNAME:x,JOBSANCESTRYID:1,...,JOBSANCESTRYFAMELIMIT:0,}",
    /// with a comma after every field, including the last.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "JOBSANCESTRYNAME:" + JOBSANCESTRYNAME + ","
        + "JOBSANCESTRYID:" + JOBSANCESTRYID + ","
        + "JOBSANCESTRYJOBSID1:" + JOBSANCESTRYJOBSID1 + ","
        + "JOBSANCESTRYJOBSID2:" + JOBSANCESTRYJOBSID2 + ","
        + "JOBSANCESTRYJOBSID3:" + JOBSANCESTRYJOBSID3 + ","
        + "JOBSANCESTRYJOBSID4:" + JOBSANCESTRYJOBSID4 + ","
        + "JOBSANCESTRYJOBSID5:" + JOBSANCESTRYJOBSID5 + ","
        + "JOBSANCESTRYJOBSID6:" + JOBSANCESTRYJOBSID6 + ","
        + "JOBSANCESTRYJOBSID7:" + JOBSANCESTRYJOBSID7 + ","
        + "JOBSANCESTRYRATE1:" + JOBSANCESTRYRATE1 + ","
        + "JOBSANCESTRYRATE2:" + JOBSANCESTRYRATE2 + ","
        + "JOBSANCESTRYRATE3:" + JOBSANCESTRYRATE3 + ","
        + "JOBSANCESTRYRATE4:" + JOBSANCESTRYRATE4 + ","
        + "JOBSANCESTRYRATE5:" + JOBSANCESTRYRATE5 + ","
        + "JOBSANCESTRYRATE6:" + JOBSANCESTRYRATE6 + ","
        + "JOBSANCESTRYRATE7:" + JOBSANCESTRYRATE7 + ","
        + "JOBSANCESTRYFAMELIMIT:" + JOBSANCESTRYFAMELIMIT + ","
        + "}";
    }
}

}
