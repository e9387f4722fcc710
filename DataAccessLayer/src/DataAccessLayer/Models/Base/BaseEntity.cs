/*
 * Key and audit fields shared by the entities; ApplicationDbContext.SaveChanges fills the audit
 * fields on every insert and update.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DataAccessLayer.Models.Base
{
    public abstract class BaseEntity
    {
        public int Id { get; set; }

        public int CreatedBy { get; set; }

        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Both update fields stay null until the row's first modifying save.
        /// </summary>
        public int? UpdatedBy { get; set; }

        public DateTime? UpdatedOn { get; set; }
    }
}
