using System;
using System.Collections.Generic;

namespace Lormevik.DocGen.Contracts
{
   /// <summary>
   /// Class to hold details for merge operation
   /// </summary>
   public class MergeProperties
   {
      /// <summary>
      /// Gets or sets Site Id
      /// </summary>
      public Guid SiteID;

      /// <summary>
      /// Gets or sets Web Id
      /// </summary>
      public Guid WebID;

      /// <summary>
      /// Gets or sets List Id
      /// </summary>
      public Guid ListID;

      /// <summary>
      /// Gets or sets Template Id
      /// </summary>
      public Guid TemplateID;

      /// <summary>
      /// Gets or sets the Template Version
      /// </summary>
      public int TemplateVersion;

      /// <summary>
      /// Gets or sets the Input tags
      /// </summary>
      public List<EngineTag> InputTags;

      /// <summary>
      /// Gets or sets the stitches
      /// </summary>
      public List<Stitch> Stitches;

      /// <summary>
      /// Initializes a new instance of the MergeProperties class
      /// </summary>
      public MergeProperties()
      {
         // Both lists start empty so a new merge can be filled without null checks.
         InputTags = new List<EngineTag>();
         Stitches = new List<Stitch>();
      }
   }
}
