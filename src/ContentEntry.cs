/*
 * Serializable records for training screens: each entry has a content type, a title, two bodies
 * and two image paths, grouped into intro and outro lists.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[System.Serializable]
public class ContentEntry {
    public TypeOfContent typeOfContent;
    public string title;
    public string body1;
    public string body2;
    public string imagePath1;
    public string imagePath2;
}
[System.Serializable]
public class ContentDatabase {
    public List<ContentEntry> introList = new List<ContentEntry>();
    public List<ContentEntry> outroList = new List<ContentEntry>();
}
