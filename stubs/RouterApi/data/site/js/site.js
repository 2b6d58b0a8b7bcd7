document.title = document.title + " - " + (location.protocol === "file:" ? "offline" : "online");
