/*
 * Data classes for a paged content response: a status envelope with total, message and extra,
 * whose rows hold a data object listing content entries. Each entry describes one title with
 * scores, people, images and tags, plus its list of playable videos, and [Serializable] lets
 * serializers fill the public fields.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class FindChildColumnContent
{
    public string status;
    public int total;
    public object extra;
    public string message;

    public ChildColumnRows rows;
}

[Serializable]
public class ChildColumnRows
{
    public int total;
    public ChildColumnData data;
}

[Serializable]
public class ChildColumnData
{
    public List<ChildColumnContent> contents;
}

[Serializable]
public class ChildColumnContent
{
    public string id;
    public string name;
    public string scores;
    public List<VideoContent> videos;
    public string year;
    public string area;
    public string actors;
    public string directors;
    public string title;
    public int isNew;
    public int srcType;

    public int contentClassify;
    public string cdnLengthImg;
    public string cdnBreadthImg;
    public string lengthImg;
    public string breadthImg;
    public string playNum;
    public string tags;
    public string remark;
    public bool syn;
}

[Serializable]
public class VideoContent
{
    /// <summary>
    /// Each video offers separate hq, sd, hd, phone and source URL fields.
    /// </summary>
    public string hqUrl;
    public string sdUrl;
    public string hdUrl;
    public string id;
    public string name;
    public string phoneUrl;
    public int sort;
    public string sourceUrl;
}
