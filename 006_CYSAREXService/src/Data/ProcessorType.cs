/*
 * Enumerates the processor kinds an IProcessor reports through Type(). They are grouped by source
 * and action: iTunes backup, restore and media queries; device-side backup, query, delete, import
 * and export per data kind; exporters and restorers working on local data; and a few app, album
 * and database operations.
 */
namespace CYSAREX.Service.Data
{
    public enum ProcessorType
    {
        /// <summary>
        /// Members carry no explicit values, so each one's value is its position. Unknown is 0 and
        /// is also default(ProcessorType), iTunesBackuper is 1 and DeviceContactBackuper is 7.
        /// Inserting a member shifts the integer value of every member after it, which matters
        /// wherever these values are stored or compared as numbers.
        /// </summary>
        Unknown,

        iTunesBackuper,
        iTunesRestorer,                         
        iCareFoneAppInstaller,                     
        iTunesMediaQuerier,
        iTunesMusicQuerier,
        iTunesVideoQuerier,

        /// <summary>
        /// Each device group follows a Backuper, Querier, Deleter, Importer, Exporter pattern. The
        /// photo group adds DeviceAlbumExporter and so spans six members.
        /// </summary>
        DeviceContactBackuper,                  
        DeviceContactQuerier,                   
        DeviceContactDeleter,
        DeviceContactImporter,
        DeviceContactExporter,

        DeviceBookBackuper,
        DeviceBookQuerier,
        DeviceBookDeleter,
        DeviceBookImporter,
        DeviceBookExporter,

        DeviceAppInstall,                       
        DeviceAppUninstall,                     

        DeviceBookmarkBackuper,                 
        DeviceBookmarkQuerier,
        DeviceBookmarkDeleter,
        DeviceBookmarkImporter,                 
        DeviceBookmarkExporter,

        DevicePhotoBackuper,                    
        DevicePhotoQuerier,
        DevicePhotoDeleter,                     
        DevicePhotoImporter,                    
        DevicePhotoExporter,
        DeviceAlbumExporter,

        DeviceMediaBackuper,                    
        DeviceMediaQuerier,
        DeviceMediaDeleter,                     
        DeviceMediaImporter,                    
        DeviceMediaExporter,

        DeviceMusicBackuper,                    
        DeviceMusicQuerier,
        DeviceMsuicDeleter,                     
        DeviceMusicImporter,                    
        DeviceMusicExporter,

        DeviceVideoBackuper,                    
        DeviceVideoQuerier,
        DeviceVideoDeleter,                     
        DeviceVideoImporter,                    
        DeviceVideoExporter,                    

        /// <summary>
        /// The local groups pair several exporters with a matching attachment exporter: messages,
        /// notes, WhatsApp, Kik and Viber.
        /// </summary>
        LocalContactExporter,

        LocalMessageExporter,                       
        LocalMessageAttachmentExporter,             
        LocalCallHistoryExporter,

        LocalNoteExporter,                          
        LocalNoteAttachmentExporter,                

        LocalCalendarExporter,
        LocalReminderExporter,

        LocalVoicemailExporter,

        LocalBookmarkExporter,
        LocalSafariHistoryExporter,

        LocalPhotoExporter,
        LocalAlbumExporter,

        LocalMediaExporter,                          
        LocalMusicExporter,                          
        LocalVideoExporter,                          
        LocalVoiceMemosExporter,
        
        LocalAppPhotoExporter,                       
        LocalAppVideoExporter,                       
        LocalAppDocumentExporter,
        
        LocalWhatsAppExporter,                       
        LocalWhatsAppAttachmentExporter,             
        LocalKikExporter,                            
        LocalKikAttachmentExporter,                  
        LocalViberExporter,                          
        LocalViberAttachmentExporter,                
        LocalTangoExporter,

        /// <summary>
        /// Restorers and the transfer kind come after all the exporters. Counting positions,
        /// LocalMessageRestorer is 72.
        /// </summary>
        LocalMessageRestorer,                        
        LocalPhotoRestorer,                          
        LocalMusicRestorer,                          
        LocalVideoRestorer,
        LocalMediaRestorer,
        LocalWhatsAppRestorer,
        SourceWhatsAppTransfer,
        // Kinds named by the decrease-database, app, album and restore processors.
        DbDecrease, PullDbOfDecrease, PushDbOfDecrease,
        /// <summary>
        /// Several members share a line here, but their order on the line still sets their values,
        /// so DeviceAppSearch directly follows PushDbOfDecrease.
        /// </summary>
        DeviceAppSearch, DeviceAppDownlaod, DeviceAppRenewQuery, DeviceAppPurchased, DeviceAlbumOperator,
        LocalAppRestorer, LocalBooksRestorer, LocalPodcastRestorer,
    }
}
