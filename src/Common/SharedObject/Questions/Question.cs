/*
 * Defines question data, a tag-movies variant with sample cinemas, and a per-user variant with
 * selection and degree.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Common.SharedObject.Cinemas;

namespace Common.SharedObject.Questions
{
    [DataContract]
    public class Question : Data
    {
        [DataMember]
        public string Element { get; set; }

        [DataMember]
        public string Query { get; set; }

        [DataMember]
        public long Popularity { get; set; }

        [DataMember]
        public long Position { get; set; }
    }

    [DataContract]
    public class QuestionOnTagMovies : Question
    {
        public QuestionOnTagMovies()
        {
            Samples = new List<Cinema>();
        }

        [DataMember]
        public List<Cinema> Samples { get; set; }
    }

    [DataContract]
    public class UserQuestionOnTagMovies : QuestionOnTagMovies
    {
        /// <summary>
        /// Copies each public property of the parent's runtime type onto the same-named property of
        /// this type by reflection. Values are assigned as is, so reference-typed properties such
        /// as Samples end up sharing the parent's instances. If the parent is itself a
        /// UserQuestionOnTagMovies, Selected and Degree are copied too. Otherwise they keep false
        /// and 0.
        /// </summary>
        public UserQuestionOnTagMovies(QuestionOnTagMovies parent)
        {
            foreach (var property in parent.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name)?.SetValue(this, property.GetValue(parent, null), null);
            }
        }

        [DataMember]
        public bool Selected { get; set; }

        [DataMember]
        public double Degree { get; set; }
    }
}
