/*
 * Fills a one-slot factory table so that ID 13311 maps to creating a new HPlayerListData.
 */
using System;
using ShineEngine;

/// <summary>
/// 协议工厂
/// </summary>
public class HPlayerListDataMaker : DataMaker
{
    public HPlayerListDataMaker()
    {
        offSet=13311;
        // 13312 minus 13311 gives one slot, index 0.
        list=new Func<BaseData>[13312 - offSet];
        list[13311 - offSet]=createHPlayerListData;
    }
    
    private BaseData createHPlayerListData()
    {
        return new HPlayerListData();
    }
}
