/*
 * Keeps the review comments for one captured image as trees of Comment objects and converts them
 * between three text forms. GenerateCommentList parses the marker-based stored text in
 * capturedImageCommentsUnProcessed into capturedImageCommentsList. Each reply is attached under
 * its parent by the recursive AddReplyObj search. GenerateCommentText walks the trees in pre-order
 * and writes them back in the same marker format, so GenerateCommentList can parse its output
 * again. GenerateDispCommentFromList and WriteCommentInfoForDisplay render the trees as readable
 * text with localized labels; the first stores its result in capturedImageComments, which
 * GenerateCommentList reads as legacy plain text when no stored text exists.
 */
using System;
using System.Linq;

namespace GUI
{
    /// <summary>
    /// One node of a comment thread: replies holds its child comments, and ParentID names the ID of
    /// the comment it answers when stored text is parsed.
    /// </summary>
    public class Comment
    {
        #region class members

        public string Username
        {
            get;
            set;
        }
        public string ReviewComment
        {
            get;
            set;
        }
        public string MsgTimeStamp
        {
            get;
            set;
        }
        /// <summary>
        /// Chooses the "Reply: " marker over "Comment: " when serialized, and the reply label over
        /// the comment label when displayed.
        /// </summary>
        public bool IsReply
        {
            get;
            set;
        }
        public bool IsEdited
        {
            get;
            set;
        }
        public bool IsDeleted
        {
            get;
            set;
        }
        /// <summary>
        /// In this code it is set to true only for the placeholder comment that GenerateCommentList
        /// builds from legacy plain text.
        /// </summary>
        public bool IsOldUICmnt
        {
            get;
            set;
        }
        /// <summary>
        /// Parsed from the "ID: " line; it is -1 for the legacy placeholder and when no ID line has
        /// been read yet.
        /// </summary>
        public int ID
        {
            get;
            set;
        }
        public int ParentID
        {
            get;
            set;
        }
        /// <summary>
        /// Must be non-null before AddReplyObj or the text writers use it; every Comment built in
        /// GenerateCommentList gets an empty collection.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Comment> replies
        {
            get;
            set;
        }

        #endregion class members
    }

    public class ReviewDetails
    {
        #region class members

        public string capturedImageFilePath;
        /// <summary>
        /// Display text; GenerateDispCommentFromList overwrites it, and GenerateCommentList reads
        /// it as one legacy comment when the stored text is empty.
        /// </summary>
        public string capturedImageComments;
        /// <summary>
        /// Stored marker-based text: the input that GenerateCommentList parses and the output that
        /// GenerateCommentText writes.
        /// </summary>
        public string capturedImageCommentsUnProcessed;
        public string m_capturedImageDispComments;
        public string currentComment;
        public System.Collections.ObjectModel.ObservableCollection<Comment> capturedImageCommentsList = new System.Collections.ObjectModel.ObservableCollection<Comment>();

        #endregion class members

        #region constructors

        /// <summary>
        /// Only the three main strings start empty; m_capturedImageDispComments and currentComment
        /// stay null.
        /// </summary>
        public ReviewDetails()
        {
            capturedImageFilePath = string.Empty;
            capturedImageComments = string.Empty;
            capturedImageCommentsUnProcessed = string.Empty;
        }
        public ReviewDetails(string imagePath,string comments,string commentsUnProcessed)
        {
            capturedImageFilePath = imagePath;
            capturedImageComments = comments;
            capturedImageCommentsUnProcessed = commentsUnProcessed;
        }

        #endregion constructors

        #region methods

        /// <summary>
        /// Depth-first search for the comment whose ID equals the new comment's ParentID; it adds
        /// the new comment to that comment's replies and stops at the first match. Example: a root
        /// with ID 1 holds a reply with ID 2, and the new comment has ParentID 2. 1 does not match,
        /// so the search recurses into 2, adds the comment there and returns true.
        /// </summary>
        public bool AddReplyObj(ref Comment iSrcCommentInfo, ref Comment iNewComntInfo)
        {
            if (iSrcCommentInfo.ID == iNewComntInfo.ParentID)
            {
                iSrcCommentInfo.replies.Add(iNewComntInfo);
                return true;
            }
            else
            {
                int i;
                for (i = 0; i < iSrcCommentInfo.replies.Count(); i++)
                {
                    var repliedCommentInfo = iSrcCommentInfo.replies[i];
                    if (AddReplyObj(ref repliedCommentInfo, ref iNewComntInfo) == true)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Without clearing, parsed comments are appended to the existing list, so calling this
        /// twice without clearing duplicates the threads.
        /// </summary>
        public void GenerateCommentList(bool iClearOldData)
        {
            if (iClearOldData) capturedImageCommentsList.Clear();
            // With no stored text, any non-empty display text becomes one top-level comment with
            // an unknown user and date and ID -1.
            if (capturedImageCommentsUnProcessed == null || string.Empty == capturedImageCommentsUnProcessed)
            {
                if (capturedImageComments != null && string.Empty != capturedImageComments)
                {
                    Comment OldComment = new Comment()
                    {
                        Username = GUI.Properties.Resources.Comment_Info_Unknown,
                        MsgTimeStamp = GUI.Properties.Resources.Comment_Info_Unknown,
                        ReviewComment = capturedImageComments,
                        replies = new System.Collections.ObjectModel.ObservableCollection<Comment>(),
                        IsReply = false,
                        ID = -1,
                        ParentID = -1,
                        IsEdited = false,
                        IsOldUICmnt = true
                    };
                    capturedImageCommentsList.Add(OldComment);
                }
                return;
            }
            var userComments = capturedImageCommentsUnProcessed.Split('\n');
            string lCmntUsername = string.Empty;
            string lCmntTimeStamp = string.Empty;
            string lCmntReviewComment = string.Empty;
            // These values collect the block being read; the block becomes a Comment only when its
            // "----->" line is reached.
            bool lIsReply = false;
            int lCmntID = -1;
            bool lIsEdited = false;
            int lParentCmntID = -1;
            foreach (var userComment in userComments)
            {
                // Markers are matched only at the start of the line, so text inside a comment
                // is not taken for a marker.
                if (userComment.StartsWith("Name: ", StringComparison.Ordinal))
                {
                    lCmntUsername = userComment.Substring("Name: ".Length).Trim();
                }
                else if (userComment.StartsWith("Date: ", StringComparison.Ordinal))
                {
                    lCmntTimeStamp = userComment.Substring("Date: ".Length).Trim();
                }
                else if (userComment.StartsWith("Comment: ", StringComparison.Ordinal))
                {
                    lCmntReviewComment = userComment.Substring("Comment: ".Length).Trim();
                    lIsReply = false;
                }
                else if (userComment.StartsWith("Reply: ", StringComparison.Ordinal))
                {
                    lCmntReviewComment = userComment.Substring("Reply: ".Length).Trim();
                    lIsReply = true;
                }
                else if (userComment.StartsWith("ID: ", StringComparison.Ordinal) || userComment.StartsWith("Parent ID: ", StringComparison.Ordinal))
                {
                    // Both ID markers share this branch; "Parent ID: " is tested before the
                    // plain ID case.
                    if (userComment.StartsWith("Parent ID: ", StringComparison.Ordinal))
                    {
                        string lParentCID = userComment.Substring("Parent ID: ".Length).Trim();
                        // int.Parse throws FormatException on a non-numeric ID, which ends parsing
                        // partway through the list.
                        lParentCmntID = int.Parse(lParentCID);
                    }
                    else
                    {
                        lCmntID = int.Parse(userComment.Substring("ID: ".Length).Trim());
                    }
                }
                else if (userComment.StartsWith("Edited Status: ", StringComparison.Ordinal))
                {
                    int lEdited = int.Parse(userComment.Substring("Edited Status: ".Length).Trim());
                    // Only the value 1 marks a comment as edited; any other number leaves the flag
                    // as it was.
                    if (1 == lEdited)
                    {
                        lIsEdited = true;
                    }
                }
                else if (userComment.StartsWith("----->", StringComparison.Ordinal))
                {
                    // A block missing its name, date or text is skipped, and the collected values
                    // are not reset.
                    if (string.Empty != lCmntUsername && string.Empty != lCmntTimeStamp
                        && string.Empty != lCmntReviewComment)
                    {
                        Comment lUserComment = new Comment()
                        {
                            Username = lCmntUsername,
                            MsgTimeStamp = lCmntTimeStamp,
                            ReviewComment = lCmntReviewComment,
                            replies = new System.Collections.ObjectModel.ObservableCollection<Comment>(),
                            IsReply = lIsReply,
                            ID = lCmntID,
                            ParentID = lParentCmntID,
                            IsEdited = lIsEdited
                        };
                        // A reply whose parent is not found in any thread is dropped, so a parent
                        // must appear before its replies in the text. GenerateCommentText's
                        // pre-order output keeps that order.
                        if (lIsReply)
                        {
                            for (int i = 0; i < capturedImageCommentsList.Count(); i++)
                            {
                                var repliedCommentInfo = capturedImageCommentsList[i];
                                if (AddReplyObj(ref repliedCommentInfo, ref lUserComment) == true)
                                    break;
                            }
                        }
                        else
                        {
                            capturedImageCommentsList.Add(lUserComment);
                        }
                        // lIsReply, lCmntID and lParentCmntID are not reset, so a later block
                        // without those lines keeps the previous block's values.
                        lCmntUsername = string.Empty;
                        lCmntTimeStamp = string.Empty;
                        lCmntReviewComment = string.Empty;
                        lIsEdited = false;
                    }
                }
                else
                {
                    // Non-empty lines without a marker continue a multi-line comment. For example,
                    // "Comment: a" followed by "b" gives the text "a\nb". Blank lines are dropped.
                    if (userComment != string.Empty)
                    {
                        lCmntReviewComment = lCmntReviewComment + "\n" + userComment;
                    }
                }
            }
        }

        /// <summary>
        /// Appends the comment and then its replies recursively in pre-order, ending each entry
        /// with the same "-----&gt;" line the stored format uses.
        /// </summary>
        public void WriteCommentInfoForDisplay(ref string oCmntString, Comment lCommentInfo)
        {
            oCmntString += GUI.Properties.Resources.Comment_Username_Label+": " + lCommentInfo.Username + "\n";
            oCmntString += GUI.Properties.Resources.Comment_Date_Label+": " + lCommentInfo.MsgTimeStamp + "\n";
            if (lCommentInfo.IsReply)
            {
                oCmntString += GUI.Properties.Resources.Reply_Lable + ": " + lCommentInfo.ReviewComment + "\n";
            }
            else
            {
                oCmntString += GUI.Properties.Resources.Comment_Label + ": " + lCommentInfo.ReviewComment + "\n";
            }
            oCmntString += "----->\n";
            foreach (Comment lInfo in lCommentInfo.replies)
            {
                WriteCommentInfoForDisplay(ref oCmntString, lInfo);
            }
        }

        /// <summary>
        /// Writes one block in the format GenerateCommentList parses, then recurses into the
        /// replies so that each parent comes before its replies. The ID and Parent ID lines come
        /// from the comment's own properties, which the parser uses to rebuild the tree.
        /// </summary>
        private void GenerateCommentText(ref string oCommentStr, Comment iCommentInfo,ref int iID, int iParentID)
        {
            int lOrig = iID++;
            oCommentStr += "Name: " + iCommentInfo.Username + "\n";
            oCommentStr += "Date: " + iCommentInfo.MsgTimeStamp + "\n";
            if (iCommentInfo.IsReply)
            {
                oCommentStr += "Reply: " + iCommentInfo.ReviewComment + "\n";
            }
            else
            {
                oCommentStr += "Comment: " + iCommentInfo.ReviewComment + "\n";
            }
            oCommentStr += "ID: " + iCommentInfo.ID.ToString() + "\n";
            oCommentStr += "Parent ID: " + iCommentInfo.ParentID.ToString() + "\n";
            int lCmntEditedStatus = 0;
            if (iCommentInfo.IsEdited) lCmntEditedStatus = 1;
            // Edited status is written as 0 or 1, and the parser treats only 1 as edited.
            oCommentStr += "Edited Status: " + lCmntEditedStatus.ToString() + "\n";
            oCommentStr += "----->\n";
            foreach (Comment lInfo in iCommentInfo.replies)
            {
                GenerateCommentText(ref oCommentStr, lInfo, ref iID, lOrig);
            }
        }

        /// <summary>
        /// Replaces the stored text with a new serialization of the whole list; an empty list gives
        /// an empty string.
        /// </summary>
        public void GenerateCommentText()
        {
            string lCommentStr = string.Empty;
            int lID = 0;
            foreach (Comment lInfo in capturedImageCommentsList)
            {
                GenerateCommentText(ref lCommentStr, lInfo,ref lID,-1);
            }
            this.capturedImageCommentsUnProcessed = lCommentStr;
        }


        /// <summary>
        /// Renders a comment as "user; date", then a labelled text line, with a blank line before
        /// each reply rendered below it.
        /// </summary>
        private void GenerateDispComment(ref string oCommentStr, Comment iCommentInfo)
        {
            oCommentStr += iCommentInfo.Username + "; ";
            oCommentStr += iCommentInfo.MsgTimeStamp + "\n";
            if (iCommentInfo.IsReply)
            {
                oCommentStr += GUI.Properties.Resources.Reply_Lable + ": " + iCommentInfo.ReviewComment + "\n";
            }
            else
            {
                oCommentStr += GUI.Properties.Resources.Comment_Label + ": " + iCommentInfo.ReviewComment + "\n";
            }
            foreach (Comment lInfo in iCommentInfo.replies)
            {
                oCommentStr += "\n";
                GenerateDispComment(ref oCommentStr, lInfo);
            }
        }
        public void GenerateDispCommentFromList()
        {
            string lCommentStr = string.Empty;
            int lCount = 0;
            foreach(Comment lCmtInfo in capturedImageCommentsList)
            {
                // Puts a blank line between top-level threads but none before the first one.
                if (0 != lCount)  lCommentStr += "\n";
                GenerateDispComment(ref lCommentStr, lCmtInfo);
                lCount++;
            }
            // Overwrites the display text, which is also the legacy source GenerateCommentList
            // reads when the stored text is empty.
            this.capturedImageComments = lCommentStr;
        }

        #endregion methods
    }
}
