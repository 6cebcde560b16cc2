/*
 * Creates an EvaluatedItem from a note id alone, with a note value and a noter added, or also with
 * a comment.
 */
using Common.SharedObject.Conversations;
using System;

namespace Common.SharedObject
{
    public interface IEvaluateItemFactory
    {
        EvaluatedItem Create(Guid itemNoteId, double note, string noter, string comment);
        EvaluatedItem Create(Guid itemNoteId, double note, string noter);
        EvaluatedItem Create (Guid itemNoteId);
    }
 }
