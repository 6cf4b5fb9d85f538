/*
 * Abstract root of the Entity Framework model: gives each derived entity an integer key, an
 * optional note, a row-version token for concurrency checks and insert/update audit fields,
 * matching what IBaseMargarita asks for.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Margarita.Modelo.Interfaces;

namespace Margarita.Modelo.Base
{
    public abstract class BaseEF : IBaseMargarita
    {
		[Key]
        public virtual int Id { get; set; }

        [MaxLength(500)]
        public string Nota { get; set; }

		[Timestamp]
		public byte[] TimeStamp { get; set; }

		/// <summary>
		/// Marked as database-generated on insert, and UpdatedAt below as computed, so the database
		/// supplies these values rather than the code that sets the properties.
		/// </summary>
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public DateTime InsertedAt { get; set; }
        [MaxLength(40)][Required]
        public string InsertedBy { get; set; }

		[DatabaseGenerated(DatabaseGeneratedOption.Computed)]
		public DateTime UpdatedAt { get; set; }
        [MaxLength(40)]
        public string UpdatedBy { get; set; }
    }
}
