/*
 * Serializable activity payload for a reply to a comment on a category note about a movie. It
 * holds the reply and the comment it answers, the movie with its global note, both comment
 * authors, the category note and its author.
 */
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Activities.Models
{
    [DataContract]
    public class ReactionOnCommentCategoryNoteResponse : ActivityResponse
    {
        public ReactionOnCommentCategoryNoteResponse(ActivityResponse parent)
            : base(parent)
        {
            // Runs after the base constructor, so it overrides any Type set there.
            Type = ActivityModelType.ReactionOnCommentCategoryNote;
        }

        /// <summary>
        /// Comment is the new reply and ParentComment the one it answers. Their authors sit in
        /// Commentator and CommentatorParentUser.
        /// </summary>
        [DataMember]
        public LocalComment Comment { get; set; }
        [DataMember]
        public LocalComment ParentComment { get; set; }

        [DataMember]
        public MovieWithUserGlobalNote Movie { get; set; }
        [DataMember]
        public UserConversations CommentatorParentUser { get; set; }
        [DataMember]
        public UserConversations Commentator { get; set; }

        [DataMember]
        public EvaluatedItem CategoryNote { get; set; }
        [DataMember]
        public UserConversations CategoryNoter { get; set; }
    }
}
