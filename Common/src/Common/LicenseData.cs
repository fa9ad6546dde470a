/*
 * Defines serializable data classes for files, documents and signature boxes, all marked
 * [Serializable] so that Global's BinaryFormatter helpers can turn them into bytes. A Pad keeps a
 * list of Doc objects looked up by DocID. Each Doc and each FileMetaData holds a list of Sign
 * boxes giving position, size, page and whether the signature is mandatory.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    [Serializable]
    public class FileMetaData
    {
        public string FileName = "";
        public int FileNameLen;
        public int FileSize;
        /// <summary>
        /// Signs starts as null, so a caller must assign a list before adding to it.
        /// </summary>
        public List<Sign> Signs { get; set; }
    }

    [Serializable]
    public class FileNameData
    {
        public int FileNameLen { get; set; }
        public string FileName { get; set; }

        public FileNameData()
        {
            FileNameLen = 0;
            FileName = "";
        }

        public FileNameData(string fileName, int fileNameLen)
        {
            FileNameLen = fileNameLen;
            FileName = fileName;
        }
 
    }

    [Serializable]
    public class SignedFile
    {
        public int FileLen { get; set; }
        public byte[] Data;

    }
    
    [Serializable]
    public class FileData
    {
        public string Data = "";
    }

    [Serializable]
    public class HeaderData
    {
        public MessageType MsgType { get; set; }
        public Int64 DocID { get; set; }
    }

    [Serializable]
    public class Pad
    {
        public string PadIP { get; set; }
        public int Port { get; set; }

        /// <summary>
        /// Although private, _docs is still serialized, because BinaryFormatter writes fields
        /// whatever their access.
        /// </summary>
        List<Doc> _docs = new List<Doc>();

        public Pad(string padIP, int port)
        {
            PadIP = padIP;
            Port = port;
        }

        /// <summary>
        /// Replaces rather than duplicates: a Doc with the same ID is removed, together with its
        /// signatures, before a fresh Doc is appended at the end.
        /// </summary>
        public void AddDoc(Int64 docID, string docPath)
        {

            Doc doc = GetDocByID(docID);
            if (doc != null)
            {
                _docs.Remove(doc);
            }

            doc = new Doc(docID, docPath);
            _docs.Add(doc);
        }

        /// <summary>
        /// Linear search that returns the first Doc with a matching ID, or null if none matches.
        /// </summary>
        public Doc GetDocByID(Int64 docID)
        {
            foreach (Doc doc in _docs)
            {
                if (doc.DocID == docID)
                    return doc;
            }

            return null;
        }
    }

    [Serializable]
    public class Doc
    {
        public Int64 DocID { get; set; }
        public string DocPath { get; set; }
        public List<Sign> Signs { get; set; }
        public int State { get; set; }

        public Doc(Int64 docID, string docPath)
        {
            DocID = docID;
            DocPath = docPath;
            // Signs starts empty, so AddSignature can append without a null check, unlike
            // FileMetaData.Signs.
            Signs = new List<Sign>();
        }

        public void AddSignature(int left, int top, int width, int height, int page, bool mandatory)
        {
            Sign sign = new Sign(left, top, width, height, page, mandatory);
            Signs.Add(sign);
        }
    }

    [Serializable]
    public class Sign
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool Mandatory { get; set; }
        public int Page { get; set; }

        /// <summary>
        /// The parameters put page before mandatory; none of the values is checked.
        /// </summary>
        public Sign(int left, int top, int width, int height, int page, bool mandatory)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
            Page = page;
            Mandatory = mandatory;
        }

    }
}
