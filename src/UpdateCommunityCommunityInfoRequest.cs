/*
 * Request that updates a community's settings: a CommunityBadgeData object, an open flag, a notice
 * string and a required join level. Unlike the plain-field requests, it holds a nested data
 * object, so copy, write, print and release each treat the badge specially while the three simple
 * fields follow the usual pattern. On the wire the badge is written as full data first, then the
 * bool, the notice string and the int, all in one object block after the base data.
 */
using UnityEngine;
using ShineEngine;

public class UpdateCommunityCommunityInfoRequest:HGameRequest
{
    public const int dataID=16025;

    /** 社区徽章数据 */
    public CommunityBadgeData communityBadge;

    /** 是否开放 */
    public bool isOpen;

    /** 公告 */
    public string notice;

    /** 加入等级要求 */
    public int joinLevel;

    public UpdateCommunityCommunityInfoRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
        // The badge is swapped for its clone, so this instance stops sharing the object it had; a
        // null badge stays null and is reported through nullObjError.
        CommunityBadgeData communityBadge_tmp=communityBadge;
        if(communityBadge_tmp!=null)
        {
            communityBadge=(CommunityBadgeData)communityBadge_tmp.clone();
        }
        else
        {
            communityBadge=null;
            nullObjError("communityBadge");
        }
    }

    public override string getDataClassName()
    {
        return "UpdateCommunityCommunityInfoRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();

        
        if(communityBadge!=null)
        {
            // The NotNull variant is reached only once the check above has ruled out null.
            stream.writeDataFullNotNull(communityBadge);
        }
        else
        {
            nullObjError("communityBadge");
        }

        stream.writeBoolean(isOpen);

        stream.writeUTF(notice);

        stream.writeInt(joinLevel);

        stream.endWriteObj(_sizePos);
    }
    
    protected override void toWriteDataString(DataWriter writer)
    {
        base.toWriteDataString(writer);
        writer.writeTabs();
        writer.sb.Append("communityBadge");
        writer.sb.Append(':');
        
        if(communityBadge!=null)
        {
            communityBadge.writeDataString(writer);
        }
        else
        {
            writer.sb.Append("CommunityBadgeData=null");
        }
        
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("isOpen");
        writer.sb.Append(':');
        writer.sb.Append(isOpen);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("notice");
        writer.sb.Append(':');
        writer.sb.Append(notice);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("joinLevel");
        writer.sb.Append(':');
        writer.sb.Append(joinLevel);
        writer.writeEnter();
    }
    
    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);
        
        if(communityBadge!=null)
        {
            // The badge goes back to the pool before the reference is dropped; create stores the
            // caller's badge reference as given, so the caller's object is the one released here.
            communityBadge.release(pool);
        }
        communityBadge=null;
        
        isOpen=false;
        notice="";
        joinLevel=0;
    }

    /** 创建 */
    public static UpdateCommunityCommunityInfoRequest create(CommunityBadgeData communityBadge,bool isOpen,string notice,int joinLevel)
    {
        UpdateCommunityCommunityInfoRequest re=(UpdateCommunityCommunityInfoRequest)BytesControl.createRequest(UpdateCommunityCommunityInfoRequest.dataID);
        re.communityBadge=communityBadge;
        re.isOpen=isOpen;
        re.notice=notice;
        re.joinLevel=joinLevel;
        return re;
    }
}
