/*
 * Delegate signatures for the download manager's events: loaded relation and settings documents,
 * the finished startup batch, progress notifications, and failures reported with their URI and
 * exception.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;

namespace ICE
{
    public delegate void ICERelationFileLoadedHandler(XDocument document, bool isSelected);
    public delegate void ICESettingsFileLoadedHandler(XDocument document);
    public delegate void AllInitFileLoadedHandler(List<XDocument> relationFile, List<XDocument> stylesFile);
    public delegate void DownloadStateChangedHandler();
    public delegate void InitFileLoadingFailedHandler(string uri, Exception exception);
    public delegate void RuntimeFileLoadingFaildedHandler(Uri uri, Exception exception);
}
