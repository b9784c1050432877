using System;
using System.Runtime.Serialization;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
    [DataContract]
    public class PostSingleEventRequest : ResourceBaseRequest
    {
        /// <summary>
        /// The event object
        /// </summary>
        [DataMember]
        public Event Event { get; set; }

        public override bool Valid
        {
            get
            {
                return base.Valid && 
                        this.Event != null && 
                        !string.IsNullOrWhiteSpace(Event.EventCode);
            }
        }
    }

    [DataContract]
    public class PostSingleEventResponse : BaseResponse
    {
    }

    [DataContract]
    public class PostBatchEventRequest : ResourceBaseRequest
    {
        /// <summary>
        /// Instantiates a new instance of the PostBatchEventRequest object.
        /// </summary>
        public PostBatchEventRequest()
        {
            EventList = new System.Collections.Generic.List<Event>();
        }

        /// <summary>
        /// The event object
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<Event> EventList { get; set; }

        public override bool Valid
        {
            get
            {
                Boolean ret = base.Valid && EventList != null;
                if (ret)
                {
                    foreach (var item in EventList)
                    {
                        ret = !string.IsNullOrWhiteSpace(item.EventCode) && item.EventDate != DateTime.MinValue;
                        if (!ret)
                            break;
                    }
                }
                return ret;
            }
        }
    }

    [DataContract]
    public class PostBatchEventResponse : BaseResponse 
    {
        /// <summary>
        /// Instantiates a new instance of the PostBatchEventResponse object.
        /// </summary>
        public PostBatchEventResponse()
        {
            ResultList = new System.Collections.Generic.List<Result>();
        }

        /// <summary>
        /// List of result objects.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<Result> ResultList { get; set; }
    }


    [DataContract]
    public class UploadEventsRequest : ResourceBaseRequest
    {
        /// <summary>
        /// Instantiates a new instance of the UploadEventsRequest object.
        /// </summary>
        public UploadEventsRequest()
        {
            EventList = new System.Collections.Generic.List<Event>();
        }

        /// <summary>
        /// List of event objects
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<Event> EventList { get; set; }

        public override bool Valid
        {
            get  
            {
                Boolean ret = base.Valid && EventList != null;
                if (ret)
                {
                    foreach (var item in EventList)
                    {
                        ret = !string.IsNullOrWhiteSpace(item.EventCode) && item.EventDate != DateTime.MinValue;
                        if (!ret)
                            break;
                    }
                }
                return ret;
            }
        }
    }

    [DataContract]
    public class UploadEventsResponse : BaseResponse
    {
    }
}
